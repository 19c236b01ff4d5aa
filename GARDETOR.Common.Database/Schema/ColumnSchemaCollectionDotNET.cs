/*
 * Concrete column collection over a DataColumnCollection. AddColumn turns each given schema into a
 * new ColumnSchemaDotNET, so columns added this way come back from the indexers as IColumnSchema
 * objects.
 */
using System.Data;
using GARDETOR.Common.Core;

namespace GARDETOR.Common.Database.Schema
{
    internal class ColumnSchemaCollectionDotNET : AColumnSchemaCollectionDotNET, GARDETOR.Common.Core.Data.IMementoOriginator
    {
        #region Public Constructors

        public ColumnSchemaCollectionDotNET(DataColumnCollection dataColumnCollection, ITableSchema tableSchema, IBasicFrame basicFrame)
            : base(dataColumnCollection, tableSchema, basicFrame)
        {
        }

        #endregion Public Constructors

        #region Protected Methods

        protected override DataColumn CreateColumnSchema(IColumnSchema columnSchema)
        {
            return new ColumnSchemaDotNET(columnSchema);
        }

        #endregion Protected Methods
    }
}
