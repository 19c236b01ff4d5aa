/*
 * Abstracts one database connection: it runs SQL text or IMetaQuery objects, manages a
 * transaction, and reads schema information such as tables, views, columns, primary keys and
 * foreign keys. Query results, data tables and schema rows are typed as object, so callers depend
 * on whatever the implementation returns.
 */
#region Using Directives

using GARDETOR.Common.Core;
using GARDETOR.Common.Database.ConnectionInformation;
using GARDETOR.Common.Database.MetaQuery;
using GARDETOR.Common.Database.Schema;
using System.Collections.Generic;

#endregion Using Directives

namespace GARDETOR.Common.Database.Adapter
{
    public interface IDatabaseAdapter
    {
        bool CloseConnectionAfterEachDatabaseAccess { get; set; }

        IConnectionInformation ConnectionInformation { get; }

        void BeginTransaction();

        void CommitTransaction();

        void CloseConnection();

        void RollbackTransaction();

        /// <summary>
        /// Execute returns object and ExecuteNonQuery returns int. Each has an overload for raw
        /// text and another for an IMetaQuery.
        /// </summary>
        object Execute(string query);

        object Execute(IMetaQuery query);

        int ExecuteNonQuery(string statement);

        int ExecuteNonQuery(IMetaQuery statement);

        string GetDatabaseName();

        /// <summary>
        /// primaryKey is an out parameter, so a single call yields both the column list and the key
        /// columns.
        /// </summary>
        List<IColumnSchema> GetColumnSchemas(string tableNameIncludingNamespace, out IColumnSchema[] primaryKey);

        IDatabaseSchema GetDatabaseSchema();

        IList<string> GetDataTableNames(string nameSpace);

        IList<string> GetDataTableViewNames(string nameSpace);

        ITableSchema GetDataTableSchema(string tableNameIncludingNamespace);

        IColumnSchema GetColumnSchemaFromColumnSchemaTableRow(object columnSchemaTableRow);

        int UpdateTable(object dataTable);

        Dictionary<IColumnIdentifier, IColumnIdentifier> GetForeignKeyColumnIdentifiers(string tableNameIncludingNamespace);

        #region Roh Datenbankzugriff
        
        IParticleTableName GetParticleTableName(string tableName);
        
        #endregion
    }
}
