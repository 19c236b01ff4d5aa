/*
 * Presents a base column inside another table. Most read members forward to the wrapped column on
 * each call, so a change made to the base shows up through the view at once. Only
 * NumericPrecision, ScalePrecision, ValueSecurityAccess and validation rules can be changed. Those
 * changes are written to the base column through an IColumnSchemaEdit reference taken once in the
 * constructor. Equality follows the base column, CreateMemento goes through MementoFactorySchema,
 * and SetMemento throws.
 */
using GARDETOR.Common.Core.Data;
using GARDETOR.Common.Core.Data.Validation;

namespace GARDETOR.Common.Database.Schema
{
    /// <summary>
    /// Wraps a base column. Reads pass through to it. Writes, validation rules and value security
    /// need the base to implement IColumnSchemaEdit, otherwise they throw NotSupportedException.
    /// </summary>
    public abstract class AColumnSchemaView : IColumnSchemaView, IColumnSchemaEdit, IMementoOriginator
    {
        /// <summary>
        /// The base column, which every forwarding getter reads on each call.
        /// </summary>
        private IColumnSchema _baseColumnSchema;
        /// <summary>
        /// The same object as the base column, cast to IColumnSchemaEdit, or null when the base
        /// does not implement it. Every write path checks it for null before doing anything.
        /// </summary>
        private IColumnSchemaEdit _baseColumnSchemaEdit;
        private ITableSchema _tableSchema;

        /// <summary>
        /// TableSchema can differ from the base column's table, because the view belongs to its own
        /// table.
        /// </summary>
        public AColumnSchemaView(IColumnSchema baseColumnSchema, ITableSchema tableSchema)
        {
            // Nothing is checked here. With a null base column, each forwarding getter would throw
            // NullReferenceException on first use.
            _baseColumnSchema = baseColumnSchema;
            _baseColumnSchemaEdit = baseColumnSchema as IColumnSchemaEdit;
            _tableSchema = tableSchema;
        }

        public IColumnSchema BaseColumnSchema 
        {
            get 
            {
                return _baseColumnSchema;
            }
        }

        public int CharMaxLength
        {
            get 
            { 
                return _baseColumnSchema.CharMaxLength; 
            }
        }

        public string ColumnAlias
        {
            get 
            {
                return _baseColumnSchema.ColumnAlias;
            }
        }

        public IColumnIdentifier ColumnIdentifier
        {
            get 
            { 
                return _baseColumnSchema.ColumnIdentifier; 
            }
        }

        public System.Type DataType
        {
            get 
            { 
                return _baseColumnSchema.DataType; 
            }
        }

        public string Description
        {
            get 
            {
                return _baseColumnSchema.Description;
            }
        }

        /// <summary>
        /// The identifier comes from the base column as it is. The view does not map it to its own
        /// table.
        /// </summary>
        public IColumnIdentifier ForeignKeySource
        {
            get 
            {
                return _baseColumnSchema.ForeignKeySource;
            }
        }

        public bool IsForeignKeyColumn
        {
            get 
            {
                return _baseColumnSchema.IsForeignKeyColumn;
            }
        }

        public bool IsNullable
        {
            get 
            { 
                return _baseColumnSchema.IsNullable; 
            }
        }

        public bool IsReadOnly
        {
            get 
            {
                return _baseColumnSchema.IsReadOnly;
            }
        }

        public bool IsSystemColumn
        {
            get 
            {
                return _baseColumnSchema.IsSystemColumn;
            }
        }

        public object NullValue
        {
            get 
            { 
                return _baseColumnSchema.NullValue; 
            }
        }

        public int NumericPrecision
        {
            get 
            { 
                return _baseColumnSchema.NumericPrecision; 
            }
            // When the base is not editable, the setter throws before anything changes. Otherwise
            // the value lands on the base column, so every other view wrapping the same base sees
            // it too.
            set 
            {
                if (_baseColumnSchemaEdit == null)
                {
                    throw new System.NotSupportedException();
                }
                _baseColumnSchemaEdit.NumericPrecision = value;
            }
        }

        /// <summary>
        /// This reports the base column's position. Nothing here recomputes it for the table that
        /// TableSchema returns.
        /// </summary>
        public int OrdinalPosition
        {
            get 
            {
                return _baseColumnSchema.OrdinalPosition;
            }
        }

        public int ScalePrecision
        {
            get 
            {
                return _baseColumnSchema.ScalePrecision;
            }
            // This follows the same rule as the NumericPrecision setter: it throws when the base
            // is not editable and writes to the base otherwise.
            set 
            {
                if (_baseColumnSchemaEdit == null)
                {
                    throw new System.NotSupportedException();
                }
                _baseColumnSchemaEdit.ScalePrecision = value;
            }
        }

        public ITableSchema TableSchema
        {
            get 
            {
                return _tableSchema;
            }
        }

        /// <summary>
        /// Equality is the base column's equality, so a view compares like the column it wraps.
        /// </summary>
        public bool Equals(IColumnSchema columnSchema)
        {
            return _baseColumnSchema.Equals(columnSchema);
        }

        /// <summary>
        /// The rule is stored on the base column, so it also appears in that column's own rule list
        /// and through any other view on it.
        /// </summary>
        public void AddValidationRule(IValidationRule validationRule)
        {
            if (_baseColumnSchemaEdit == null)
            {
                throw new System.NotSupportedException();
            }
            _baseColumnSchemaEdit.AddValidationRule(validationRule);
        }

        /// <summary>
        /// Even reading the rules throws when the base column is not editable.
        /// </summary>
        public System.Collections.Generic.IList<IValidationRule> ValidationRules
        {
            get 
            {
                if (_baseColumnSchemaEdit == null)
                {
                    throw new System.NotSupportedException();
                }
                return _baseColumnSchemaEdit.ValidationRules;
            }
        }

        /// <summary>
        /// Unlike ValidationRules, constraints can be read even when the base is not editable. The
        /// view hands back whatever list the base returns and makes no copy of it.
        /// </summary>
        public System.Collections.IList ColumnConstraints
        {
            get
            {
                return _baseColumnSchema.ColumnConstraints;
            }
        }

        public IColumnSchemaValueSecurityAccess ValueSecurityAccess
        {
            // Reading needs only the base column. Writing also needs the base to be editable.
            get
            {
                return _baseColumnSchema.ValueSecurityAccess;
            }
            set
            {
                if (_baseColumnSchemaEdit == null)
                {
                    throw new System.NotSupportedException();
                }
                _baseColumnSchemaEdit.ValueSecurityAccess = value;
            }
        }

        /// <summary>
        /// The view itself is passed to MementoFactorySchema.CreateColumnSchemaView, not its base
        /// column. Because SetMemento throws, a view cannot be restored from a snapshot.
        /// </summary>
        public virtual IMemento CreateMemento(IMementoMetaInformationLookUpTable metaInformationLookUpTable)
        {
            return MementoFactorySchema.CreateColumnSchemaView(this, metaInformationLookUpTable);
        }

        public virtual void SetMemento(IMemento memento)
        {
            throw new System.NotSupportedException();
        }
    }
}
