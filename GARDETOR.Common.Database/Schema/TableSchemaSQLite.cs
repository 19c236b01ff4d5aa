/*
 * Table schema for SQLite that only forwards its arguments to ATableSchema. TableSchemaFactory
 * does not create it, since it builds a plain TableSchema for SQLite.
 */
using System.Collections;
using System.Runtime.Serialization;
using GARDETOR.Common.Core;
using GARDETOR.Common.Core.Data;
using GARDETOR.Common.Database.Data.Validation;

namespace GARDETOR.Common.Database.Schema
{
    [DataContract]
    internal class TableSchemaSQLite : ATableSchema, IMementoOriginator
    {
        #region Public Constructors

        public TableSchemaSQLite(string namespaceName, string tableName, IEnumerable columnSchemas, IColumnSchema[] primaryKey, IBasicFrame basicFrame)
            : base(namespaceName, tableName, columnSchemas, primaryKey, basicFrame)
        {
        }

        #endregion Public Constructors
    }
}
