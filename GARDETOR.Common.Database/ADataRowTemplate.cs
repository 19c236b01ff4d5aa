/*
 * Describes how rows of one table schema are filled. Each column may have a template value with an
 * optional column domain, and a default is derived for every schema column at construction from
 * those domains. Column, row and table validation rule sets come from the schema's rules; the
 * column set also includes the template domain. Templates are equal when their names match
 * ignoring case and their table schemas are equal, and the hash code is fixed at construction from
 * the name.
 */
using System;
using System.Collections.Generic;
using GARDETOR.Common.Core.Data;
using GARDETOR.Common.Core.Data.Validation;
using GARDETOR.Common.Core.Reflection;
using GARDETOR.Common.Database.Data.Domain;
using GARDETOR.Common.Database.Data.Validation;
using GARDETOR.Common.Database.MetaQuery;
using GARDETOR.Common.Database.Schema;

namespace GARDETOR.Common.Database
{
    public abstract class ADataRowTemplate : IDataRowTemplate, IDataRowTemplateEdit, IMementoOriginator
    {
        #region fields
        /// <summary>
        /// Maps a column to its template value (Item1) and optional domain (Item2); columns without
        /// an entry have neither.
        /// </summary>
        protected IDictionary<IColumnIdentifier, Tuple<object, IColumnDomain>> _templateValues;
        /// <summary>
        /// Holds one default per schema column, filled at construction and overwritten by
        /// ReplaceTemplateValue.
        /// </summary>
        protected IDictionary<IColumnIdentifier, object> _templateDefaultValues;

        /// <summary>
        /// Computed once from the lowercased name, which cannot change afterwards, so the hash
        /// stays stable while the template is used as a key.
        /// </summary>
        private int _hashCode;
        #endregion

        #region constructors
        public ADataRowTemplate(string name, string description, ITableSchema tableSchema,
            IDictionary<IColumnIdentifier, Tuple<object, IColumnDomain>> templateValues)
        {
            Name = name.Trim();
            Description = description;
            TableSchema = tableSchema;
            _templateValues = templateValues;
            _hashCode = Name.ToLower().GetHashCode();
            // Defaults are read from the domains in _templateValues, so that field must be
            // assigned before this call.
            InitializeDefaultValues();
        }

        private void InitializeDefaultValues()
        {
            _templateDefaultValues = new Dictionary<IColumnIdentifier, object>();
            foreach (IColumnSchema column in TableSchema.Columns)
            {
                var columnDomain = GetDomain(column.ColumnIdentifier);
                object defaultValue = null;
                // With a value-list domain the default is the first entry's value; a list of
                // "low", "mid", "high" gives "low". If that entry is not an IColumnDomainValue,
                // the default stays null.
                if (columnDomain is IColumnDomainValueList)
                {
                    if ((columnDomain as IColumnDomainValueList).DomainValues[0] is IColumnDomainValue value)
                    {
                        defaultValue = value.Value;
                    }
                }
                else if (columnDomain is IColumnDomainRange)
                {
                    // A range domain defaults to its minimum, so a range from 1 to 10 gives 1.
                    defaultValue = (columnDomain as IColumnDomainRange).MinValue;
                }
                else
                {
                    if (defaultValue == null)
                    {
                        // Columns without a domain get their data type's default; Item1 template
                        // values play no part in defaults until ReplaceTemplateValue is called.
                        defaultValue = Global.Core.Reflection.ReflectionManager.GetDefaultValue(column.DataType);
                    }
                }
                _templateDefaultValues.Add(column.ColumnIdentifier, defaultValue);
            }
        }
        #endregion

        #region methods

        public void ReplaceTemplateValue(IColumnIdentifier columnIdentifier, object columnDefaultValue,
            IColumnDomain columnDomain)
        {
            // Updates both dictionaries so GetValue, GetDomain and GetDefaultValue agree. An
            // unknown column is added rather than rejected.
            _templateValues[columnIdentifier] = new Tuple<object, IColumnDomain>(columnDefaultValue, columnDomain);
            _templateDefaultValues[columnIdentifier] = columnDefaultValue;
        }
        #endregion

        #region properties (read only)
        [IncludeInMemento]
        public string Description { get; }

        [IncludeInMemento]
        public string Name { get; }

        [IncludeInMemento((MementoSerializationLevel)30)]
        public ITableSchema TableSchema { get; }
        #endregion

        #region IDataRowTemplate methods
        public object GetDefaultValue(IColumnIdentifier columnIdentifier)
        {
            // A column absent from the schema at construction, and never added by
            // ReplaceTemplateValue, throws KeyNotFoundException.
            return _templateDefaultValues[columnIdentifier];
        }

        public bool GetValue(IColumnIdentifier columnIdentifier, out object value)
        {
            // Returns true with a possibly null value when an entry exists, and false with null
            // otherwise, so a null value alone does not mean "no entry".
            value = null;
            if (!_templateValues.ContainsKey(columnIdentifier))
            {
                return false;
            }
            value = _templateValues[columnIdentifier].Item1;
            return true;
        }

        public IColumnDomain GetDomain(IColumnIdentifier columnIdentifier)
        {
            if (_templateValues.ContainsKey(columnIdentifier) &&
                _templateValues[columnIdentifier].Item2 != null)
            {
                return _templateValues[columnIdentifier].Item2;
            }
            return null;
        }

        /// <summary>
        /// The constraints are those of the column in the table schema.
        /// </summary>
        public System.Collections.IList GetColumnConstraints(IColumnIdentifier columnIdentifier)
        {
            return TableSchema.Columns[columnIdentifier].ColumnConstraints;
        }
        #endregion

        #region validation rule sets
        public IValidationRuleSet GetValidationRuleSetColumn(IColumnIdentifier columnIdentifier)
        {
            var rules = new List<IValidationRule>();
            // The schema's rules are copied into a new list, so adding the domain as one more rule
            // leaves the schema's own list unchanged. The casts require the schema column to
            // implement the edit interface.
            foreach (var rule in ((IColumnSchemaEdit)TableSchema.Columns[columnIdentifier]).ValidationRules)
            {
                rules.Add(rule);
            }
            var columnDomain = GetDomain(columnIdentifier);
            if (columnDomain != null)
            {
                rules.Add(columnDomain);
            }
            return new ValidationRuleSetColumn(TableSchema.Columns[columnIdentifier], rules);
        }

        public IValidationRuleSet GetValidationRuleSetRow()
        {
            var validationRules = ((IColumnSchemaCollectionEdit)TableSchema.Columns).ValidationRules;
            return new ValidationRuleSetRow(TableSchema, validationRules);
        }

        public IValidationRuleSet GetValidationRuleSetTable()
        {
            var validationRules = ((ITableSchemaEdit)TableSchema).ValidationRules;
            return new ValidationRuleSetTable(TableSchema, validationRules);
        }
        #endregion

        #region other methods
        /// <summary>
        /// Determines whether the specified object is equal to the current object.
        /// </summary>
        /// <param name="obj">The object to compare with the current object.</param>
        /// <returns>true if the specified object is equal to the current object.</returns>
        public override bool Equals(object obj)
        {
            // Identical references return true at once. Otherwise the name (ignoring case in the
            // current culture) and the table schema must both match; description and template
            // values are not compared.
            if (base.Equals(obj))
            {
                return true;
            }
            var template = obj as ADataRowTemplate;
            if (template == null)
            {
                return false;
            }
            if (!Name.Equals(template.Name, StringComparison.CurrentCultureIgnoreCase))
            {
                return false;
            }
            if (!TableSchema.Equals(template.TableSchema))
            {
                return false;
            }
            return true;
        }

        public override int GetHashCode()
        {
            return _hashCode;
        }
        #endregion

        #region IMementoOriginator members
        public IMemento CreateMemento(IMementoMetaInformationLookUpTable metaInformationLookUpTable)
        {
            return new DataRowTemplateDump(this, metaInformationLookUpTable);
        }

        public void SetMemento(IMemento memento)
        {
            throw new NotImplementedException();
        }
        #endregion
    }
}
