/*
 * Memento form of a single column schema view. It adds a settable BaseColumnSchema to the column
 * schema dump, and both constructors defer entirely to that base.
 */
using GARDETOR.Common.Core.Data;
using GARDETOR.Common.Core.Data.Validation;

namespace GARDETOR.Common.Database.Schema
{
    public abstract class AColumnSchemaViewDump : AColumnSchemaDump, IColumnSchemaView
    {
        protected AColumnSchemaViewDump(IColumnSchemaView toDump, IMementoMetaInformationLookUpTable metaInformationLookUpTable)
            : base(toDump, metaInformationLookUpTable)
        {
            // NOP
        }

        protected AColumnSchemaViewDump(IPropertySet propertySetRepresentation, IMementoMetaInformationLookUpTable metaInformationLookUpTable)
            : base(propertySetRepresentation, metaInformationLookUpTable)
        {
            // NOP
        }

        /// <summary>
        /// A plain stored value with no link to the live view's base column.
        /// </summary>
        public IColumnSchema BaseColumnSchema
        {
            get;
            set;
        }
    }
}
