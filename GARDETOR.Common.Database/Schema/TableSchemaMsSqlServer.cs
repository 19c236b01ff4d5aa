/*
 * Table schema for SQL Server that only forwards its arguments to ATableSchema. TableSchemaFactory
 * creates it for WorkspaceTypeDatabase.MsSqlServer.
 */
using System.Collections;
using System.Runtime.Serialization;
using GARDETOR.Common.Core;
using GARDETOR.Common.Core.Data;
using GARDETOR.Common.Database.Data.Validation;

namespace GARDETOR.Common.Database.Schema
{
    [DataContract]
    internal class TableSchemaMsSqlServer : ATableSchema, IMementoOriginator
    {
        #region Public Constructors

        public TableSchemaMsSqlServer(string namespaceName, string tableName, IEnumerable columnSchemas, IColumnSchema[] primaryKey, IBasicFrame basicFrame)
            : base(namespaceName, tableName, columnSchemas, primaryKey, basicFrame)
        {
        }

        #endregion Public Constructors
    }
}
