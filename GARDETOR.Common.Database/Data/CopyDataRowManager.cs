/*
 * Copies values column by column from a source row into a destination row, keeping only values
 * that pass checks on schema, data type, domain and emptiness. Construction needs the global
 * authorization manager to be initialized. Each value that passes is offered to TransferingValue
 * subscribers, which may cancel it, before it is stored. Any skipped column keeps its old value in
 * the destination.
 */
using System;
using System.Collections;
using GARDETOR.Common.Database.Data.Domain;
using GARDETOR.Common.Database.Data.Validation;
using GARDETOR.Common.Database.Schema;

namespace GARDETOR.Common.Database.Data
{
    /// <summary>
    /// Copies column values from one data row into another.
    /// </summary>
    internal class CopyDataRowManager : ICopyDataRowManager
    {
        #region Construction

        /// <summary>
        /// Default constructor.
        /// </summary>
        public CopyDataRowManager()
        {
            // Construction throws the authorization manager's own exception when it isn't
            // initialized, so no instance exists without it.
            if (!GARDETOR.Global.Core.AuthorizationManagerDefault.Initialized)
                throw GARDETOR.Global.Core.AuthorizationManagerDefault.CreateAuthorizationException();
        }
        #endregion //Construction

        #region Methods

        /// <summary>
        /// Transfers the data from the specified source data row to the specified destination data row. The method will skip any none
        /// existent columns in the destination row collection.
        /// </summary>
        /// <param name="dataRowSource">The source row to transfer from.</param>
        /// <param name="dataRowDestination">The destination row to transfer data into.</param>
        public void TransferColumnValues(IDataRow dataRowSource, IDataRow dataRowDestination)
        {
            // The loop follows the destination's columns, so source columns absent from the
            // destination are never read.
            foreach (IColumnSchema iColumn in dataRowDestination.ColumnSchemas)
            {
                if (iColumn.IsSystemColumn)
                    continue;

                if (iColumn.IsReadOnly)
                    continue;

                // Columns are matched by identifier; a destination column with no counterpart in
                // the source keeps its value.
                if (!dataRowSource.ColumnSchemas.Contains(iColumn.ColumnIdentifier))
                    continue;

                IColumnSchema sourceColumnSchema = dataRowSource.ColumnSchemas[iColumn.ColumnIdentifier];

                // A matching identifier is not enough: the data types must be equal, and no
                // conversion is attempted.
                if (!iColumn.DataType.Equals(sourceColumnSchema.DataType))
                    continue;

                object value = dataRowSource[sourceColumnSchema.ColumnIdentifier];

                // The domain comes from the destination row's template, so the value is checked
                // against the rules of the row being written.
                IColumnDomain domain = dataRowDestination.Template.GetDomain(iColumn.ColumnIdentifier);
                if (domain != null)
                {
                    if (domain is IColumnDomainValueCombination)
                    {
                        IColumnDomainValueCombination valueCombinationDomain = domain as IColumnDomainValueCombination;
                        // A source value that is not a string reaches the lookup as null.
                        IList columnDomainValues = valueCombinationDomain.GetDomainValueList(value as string);

                        // A value that maps to no domain entries is dropped rather than copied
                        // raw.
                        if (columnDomainValues.Count == 0)
                            continue;

                        string domainValues = "";

                        // Rebuilds the value from the domain entries joined by the domain's
                        // separator; for entries "A" and "B" with separator ";" the loop yields
                        // "A", then "A;B".
                        foreach (ColumnDomainValue columnDomainValue in columnDomainValues)
                        {
                            if (domainValues == "")
                                domainValues = columnDomainValue.Value as string;
                            else
                                domainValues = string.Format("{0}{1}{2}", domainValues, valueCombinationDomain.Separator,
                                    columnDomainValue.Value as string);
                        }

                        value = domainValues;
                    }
                    else
                    {
                        // Any other kind of domain must accept the value under the serialization
                        // culture, or the column is skipped.
                        if (!domain.Validate(value, null, GARDETOR.Global.Core.CultureSerialization).IsValid)
                            continue;
                    }
                }

                // Null, DBNull and blank strings are never written, so they cannot overwrite
                // existing destination data; this also catches a combination that produced an
                // empty string.
                if (value == null)
                    continue;

                if (Global.Core.Reflection.ReflectionManager.IsDBNull(value))
                    continue;

                string stringValue = value as string;
                if (stringValue != null && string.IsNullOrWhiteSpace(stringValue))
                      continue;

                // Setting Cancel skips only this column; the loop goes on with the next one.
                CopyDataRowManagerTransferColumnValueEventargs args = new CopyDataRowManagerTransferColumnValueEventargs(dataRowSource, dataRowDestination, iColumn.ColumnIdentifier, value);
                TransferingValue?.Invoke(this, args);
                if (args.Cancel) continue;

                // The value written is args.Value, not the local variable, so whatever the
                // handlers leave in the arguments is what gets stored.
                dataRowDestination[iColumn.ColumnIdentifier] = args.Value;
            }
        }
        #endregion //Methods
        #region Events

        /// <summary>
        /// Occurs before a value is written to the destination row.
        /// </summary>
        public event CopyDataRowManagerTransferingValue TransferingValue;
        #endregion //Events
    }
}
