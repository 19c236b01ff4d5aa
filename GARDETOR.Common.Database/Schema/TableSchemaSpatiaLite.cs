/*
 * Table schema for SpatiaLite that inherits everything from TableSchemaSQLite, which itself only
 * forwards to ATableSchema.
 */
using System.Collections;
using System.Runtime.Serialization;
using GARDETOR.Common.Core;
using GARDETOR.Common.Database.Data.Validation;

namespace GARDETOR.Common.Database.Schema
{
    [DataContract]
    internal class TableSchemaSpatiaLite : TableSchemaSQLite
    {
        #region Public Constructors

        public TableSchemaSpatiaLite(string namespaceName, string tableName, IEnumerable columnSchemas, IColumnSchema[] primaryKey, IBasicFrame basicFrame)
            : base(namespaceName, tableName, columnSchemas, primaryKey, basicFrame)
        {
        }

        #endregion Public Constructors
    }
}
