/*
 * Abstract column domain whose allowed values form a fixed list of named entries. The constructor
 * copies each entry's Value into a ValidationRuleValueList, so Validate checks only membership
 * among those values. GetStringRepresentation maps a stored value back to its Name for display.
 * DomainValues is marked for the memento, and CreateMemento produces a ColumnDomainValueListDump.
 */
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using GARDETOR.Common.Core;
using GARDETOR.Common.Core.Data;
using GARDETOR.Common.Core.Data.Validation;
using GARDETOR.Common.Core.Print;
using GARDETOR.Common.Database.Data.Validation;
using GARDETOR.Common.Database.Schema;

namespace GARDETOR.Common.Database.Data.Domain
{
	/// <summary>
	/// Abstrakte Basisklasse für alle <see cref="IColumnDomainValueList"/>-implementierenden Klassen.
	/// </summary>
    public abstract class AColumnDomainValueList
        : AColumnDomain,
        IColumnDomainValueList
    {
        #region Felder

        /// <summary>
        /// The list is kept by reference, not copied. Entries added to it after construction do not
        /// reach _validationRule, which was built from a separate list of values.
        /// </summary>
        protected IList<IColumnDomainValue> _columnDomainValues;
        private IValidationRule _validationRule;

        #endregion //Felder

        #region Konstruktoren

        public AColumnDomainValueList(IList<IColumnDomainValue> columnDomainValues)
        {
            _columnDomainValues = columnDomainValues;

			List<object> validValues = new List<object>();

			// A null list throws here on enumeration. Every entry's Value becomes a valid value,
			// including duplicates and null.
			foreach (IColumnDomainValue columnDomainValue in _columnDomainValues)
				validValues.Add(columnDomainValue.Value);

			_validationRule = new ValidationRuleValueList(validValues);
		}

		#endregion //Konstruktoren

        #region Methoden

		#region IColumnDomain

		public override IValidationResult Validate(object value, object validationData, CultureInfo cultureInfo)
        {
            return _validationRule.Validate(value, validationData, cultureInfo);
        }

        #endregion //IColumnDomain

        #region IColumnDomainValueList

        [IncludeInMemento()]
        public IList DomainValues
        {
            get
            {
                // Each get returns a fresh list, so adding or removing items does not affect the
                // domain. The entries themselves are still shared.
                return new List<IColumnDomainValue>(_columnDomainValues);
            }
        }

		public override string GetStringRepresentation(object valueObject, IPrintFormatInformation formatInfo)
		{
			// Returns "" for null or for a value not in the list, never null. Example: with
			// entries ("Yes", 1) and ("No", 0), value 0 gives "No" and value 2 gives "".
			string displayName = "";

			if (valueObject != null)
			{
				// Stops at the first match, so when two entries share a value, the earlier entry's
				// name wins.
				foreach (IColumnDomainValue columnDomainValue in this.DomainValues)
				{
					if (CompareHelper.CompareUsingEqualsConsideringNull(columnDomainValue.Value, valueObject))
					{
						displayName = columnDomainValue.Name;
						break;
					}
				}
			}
				
			return displayName;
		}

		#endregion //IColumnDomainValueList

		#region IMemento

		public override IMemento CreateMemento(IMementoMetaInformationLookUpTable metaInformationLookUpTable)
        {
	        return new ColumnDomainValueListDump(this, metaInformationLookUpTable);
        }

        #endregion //IMemento

        #endregion //Methoden
    }
}
