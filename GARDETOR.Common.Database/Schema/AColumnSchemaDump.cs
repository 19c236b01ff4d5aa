/*
 * Holds a snapshot of one column as settable properties and answers the column interfaces from
 * them. Reading TableSchema and calling AddValidationRule throw NotSupportedException, while the
 * remaining properties only store and return what was set. Equality compares snapshots when the
 * other side is a memento, and otherwise hands the question to the other column.
 */
using GARDETOR.Common.Core.Data;
using GARDETOR.Common.Core.Data.Validation;

namespace GARDETOR.Common.Database.Schema
{
    /// <summary>
    /// Snapshot of a single column. The properties are plain storage and are filled through
    /// AMemento.
    /// </summary>
    public abstract class AColumnSchemaDump : AMemento, IColumnSchema, IColumnSchemaEdit
    {
        /// <summary>
        /// Both constructors pass straight to the AMemento base and add no work of their own. One
        /// starts from a live column, the other from a property set.
        /// </summary>
        protected AColumnSchemaDump(IColumnSchema toDump, IMementoMetaInformationLookUpTable metaInformationLookUpTable)
            : base(toDump, metaInformationLookUpTable)
        {
            // NOP
        }

        protected AColumnSchemaDump(IPropertySet propertySetRepresentation, IMementoMetaInformationLookUpTable metaInformationLookUpTable)
            : base(propertySetRepresentation, metaInformationLookUpTable)
        {
            // NOP
        }

        public int CharMaxLength
        {
            get;
            set;
        }

        public string ColumnAlias
        {
            get;
            set;
        }

        public IColumnIdentifier ColumnIdentifier
        {
            get;
            set;
        }

        public System.Type DataType
        {
            get;
            set;
        }

        public object DefaultValue
        {
            get;
            set;
        }

        public string Description
        {
            get;
            set;
        }

        public IColumnIdentifier ForeignKeySource
        {
            get;
            set;
        }

        public bool HasDefault
        {
            get;
            set;
        }

        public bool IsForeignKeyColumn
        {
            get;
            set;
        }

        public bool IsNullable
        {
            get;
            set;
        }

        public bool IsReadOnly
        {
            get;
            set;
        }

        public bool IsSystemColumn
        {
            get;
            set;
        }

        public object NullValue
        {
            get;
            set;
        }

        public int NumericPrecision
        {
            get;
            set;
        }

        /// <summary>
        /// OrdinalPosition is only a stored number here. Setting it moves nothing in any collection
        /// and rebuilds no other column.
        /// </summary>
        public int OrdinalPosition
        {
            get;
            set;
        }

        public int ScalePrecision
        {
            get;
            set;
        }

        /// <summary>
        /// The getter is virtual and throws, so a snapshot reports no table unless a derived class
        /// overrides it.
        /// </summary>
        public virtual ITableSchema TableSchema
        {
            get
            {
                throw new System.NotSupportedException();
            }
        }

        public System.Collections.Generic.IList<IValidationRule> ValidationRules
        {
            get;
            set;
        }

        public System.Collections.IList ColumnConstraints
        {
            get;
            set;
        }

        /// <summary>
        /// Rules cannot be added one at a time. The only way to change them on a snapshot is to
        /// replace the whole list through the ValidationRules setter.
        /// </summary>
        public void AddValidationRule(IValidationRule validationRule)
        {
            throw new System.NotSupportedException();
        }

        public IColumnSchemaValueSecurityAccess ValueSecurityAccess
        {
            get;
            set;
        }

        /// <summary>
        /// When the other column is a memento, snapshots are compared. Otherwise the comparison is
        /// delegated to the other column's own Equals.
        /// </summary>
        public bool Equals(IColumnSchema columnSchema)
        {
            if (columnSchema == null)
            {
                return false;
            }
            // If the other column is live and not a memento, the last step calls that column's
            // Equals with this snapshot. The result then depends entirely on how that column
            // treats a memento.
            IMemento columnSchemaMemento = columnSchema as IMemento;
            if (columnSchemaMemento != null)
            {
                return base.EqualsMemento(columnSchemaMemento);
            }
            return columnSchema.Equals(this);
        }
    }
}
