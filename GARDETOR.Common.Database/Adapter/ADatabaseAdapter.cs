/*
 * Runs SQL against any ADO.NET provider and returns the results as DataTables that carry the query
 * text and column metadata, so the same tables can later be written back. Each access gets a
 * connection from GetConnection and hands it back through ReleaseConnection. Those two methods
 * share _connection, _transaction and the close-after-each-access flag. Together they decide
 * whether a connection is disposed at once or kept open across calls. Derived adapters supply the
 * schema and foreign-key lookups, and may supply their own update commands or extra open and
 * cleanup steps.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data;
using GARDETOR.Common.Database.Query;
using GARDETOR.Common.Database.Schema;

namespace GARDETOR.Common.Database.Adapter
{
    using GARDETOR.Common.Database.ConnectionInformation;
    using GARDETOR.Common.Database.Data;
    using GARDETOR.Common.Database.MetaQuery;
    using static GARDETOR.Common.Database.MetaQuery.MetaQueryDefinition;
    using GARDETOR.Common.Core;
    using GARDETOR.Common.Core.Licensing;

    /// <summary>
    /// Zakladni abstraktni trida databazoveho adapteru.
    /// </summary>
    internal abstract class ADatabaseAdapter : IBasic, IDatabaseAdapter
    {
        /// <summary>
        /// Key under which Execute stores the SQL text in DataTable.ExtendedProperties; UpdateTable
        /// reads it back to rebuild the select command, so only tables returned by Execute can be
        /// updated.
        /// </summary>
        const string ExtendedPropertyNameQuery = "Query";

        #region Properties

        private IBasicFrame _basicFrame = null;
        /// <summary>
        /// The frame is created from the core factory on first read, and the setter merges the
        /// given frame into it via UpdateClass instead of replacing the reference.
        /// </summary>
        public IBasicFrame BasicFrame
        {
            get
            {
                if (_basicFrame == null)
                {
                    _basicFrame = Global.Core.BasicFrameFactory.Create();
                }
                return _basicFrame;
            }
            set
            {
                this.BasicFrame.UpdateClass(value);
            }
        }

        protected IConnectionInformation connectionInformation;
        public IConnectionInformation ConnectionInformation
        {
            get { return connectionInformation; }
        }

        #endregion

        protected IQueryFactory queryFactory;
        protected DbProviderFactory providerFactory;

        /// <summary>
        /// The connection held open between accesses (during a transaction, or while
        /// CloseConnectionAfterEachDatabaseAccess is false); null otherwise.
        /// </summary>
        private DbConnection _connection;
        private DbTransaction _transaction;
        private bool _closeConnectionAfterEachDatabaseAccess = true;

        #region Konstruktory

        /// <summary>
        /// Construction fails with AuthorizationException until the default authorization manager
        /// is initialized; the provider name in ci must be registered with DbProviderFactories for
        /// GetFactory to succeed.
        /// </summary>
        public ADatabaseAdapter(IBasicFrame bf, IConnectionInformation ci, IQueryFactory queryFactory)
        {
            if (!Global.Core.AuthorizationManagerDefault.Initialized)
                throw new AuthorizationException();

            // Goes through the property getter, so a default frame is created first and then
            // updated from bf.
            BasicFrame.UpdateClass(bf);

            this.connectionInformation = ci;
            this.queryFactory = queryFactory;

            this.providerFactory = DbProviderFactories.GetFactory(connectionInformation.ProviderName);
        }

        #endregion

        #region Metody
        #region Abstract

        public abstract List<IColumnSchema> GetColumnSchemas(string tableNameIncludingNamespace, out IColumnSchema[] primaryKey);

        public abstract IDatabaseSchema GetDatabaseSchema();

        public abstract IList<string> GetDataTableNames(string nameSpace);
        public abstract IList<string> GetDataTableViewNames(string nameSpace);

        public abstract ITableSchema GetDataTableSchema(string tableNameIncludingNamespace);

        public abstract IColumnSchema GetColumnSchemaFromColumnSchemaTableRow(object columnSchemaTableRow);

        public abstract Dictionary<IColumnIdentifier, IColumnIdentifier> GetForeignKeyColumnIdentifiers(string tableName);

        #endregion

        /// <summary>
        /// The licensing check is repeated on every connection, not only at construction.
        /// Returns the held connection while there is one; otherwise a new, opened connection,
        /// which is held when CloseConnectionAfterEachDatabaseAccess is false.
        /// </summary>
        private DbConnection GetConnection()
        {
            if(!Global.Core.AuthorizationManagerDefault.Initialized)
                throw new AuthorizationException();

            // A held connection is returned as it is, already open and possibly carrying the
            // current transaction.
            if (_connection != null)
                return _connection;

            DbConnection connection = providerFactory.CreateConnection();
            connection.ConnectionString = this.connectionInformation.ConnectionString;
            OpenConnection(connection);
            // Keeping the reference here is what lets ReleaseConnection recognise this connection
            // later and leave it open.
            if (!_closeConnectionAfterEachDatabaseAccess)
                _connection = connection;
            return connection;
        }

        /// <summary>
        /// Ends one database access: the connection is closed unless it is held open (by a
        /// transaction or because CloseConnectionAfterEachDatabaseAccess is false).
        /// </summary>
        private void ReleaseConnection(DbConnection connection)
        {
            // Only the held connection can survive release; any other connection from
            // GetConnection is disposed straight away.
            if (connection == _connection)
            {
                if (_transaction != null || !_closeConnectionAfterEachDatabaseAccess)
                    return;
                // Clearing the field before disposing makes the next GetConnection open a fresh
                // connection. This path is reached when the flag was switched back to true while a
                // connection was held.
                _connection = null;
            }

            connection.Dispose();
            // The hook runs after every disposal, whether here or in CloseConnection.
            CleanUpAfterConnectionClosed();
        }

        /// <summary>
        /// Empty by default; derived adapters can override it to free provider-specific resources
        /// once a connection has been disposed.
        /// </summary>
        protected virtual void CleanUpAfterConnectionClosed()
        {
        }

        /// <summary>
        /// Derived adapters can override this to run extra steps around opening, such as setup
        /// statements on the new connection.
        /// </summary>
        protected virtual void OpenConnection(DbConnection connection)
        {
            connection.Open();
        }

        #region IDatabaseAdapter

        #region Connection and transaction

        /// <summary>
        /// True by default: every access opens and closes its own connection. While false, the
        /// first access opens a connection that stays open until CloseConnection.
        /// </summary>
        public bool CloseConnectionAfterEachDatabaseAccess
        {
            get { return _closeConnectionAfterEachDatabaseAccess; }
            // Setting true while a connection is held does not close it. The next
            // ReleaseConnection outside a transaction disposes it.
            set { _closeConnectionAfterEachDatabaseAccess = value; }
        }

        /// <summary>
        /// Opens (or takes the held) connection and starts a transaction on it; every access up to
        /// CommitTransaction or RollbackTransaction runs on that connection inside the transaction.
        /// </summary>
        public void BeginTransaction()
        {
            // Assigning _connection makes the connection held even when the flag is true, so
            // ReleaseConnection keeps it open while _transaction is set.
            _connection = GetConnection();
            _transaction = _connection.BeginTransaction();
        }

        public void CommitTransaction()
        {
            // Must follow BeginTransaction, because _transaction is null otherwise.
            _transaction.Commit();
            EndTransaction();
        }

        public void RollbackTransaction()
        {
            _transaction.Rollback();
            EndTransaction();
        }

        /// <summary>
        /// Closes the held connection; an open transaction is rolled back.
        /// </summary>
        public void CloseConnection()
        {
            // The transaction is disposed before its connection, and both fields are cleared so
            // later accesses start clean.
            if (_transaction != null)
            {
                _transaction.Dispose();
                _transaction = null;
            }

            if (_connection != null)
            {
                DbConnection connection = _connection;
                _connection = null;
                connection.Dispose();
                CleanUpAfterConnectionClosed();
            }
        }

        /// <summary>
        /// After commit or rollback the connection stays open only while
        /// CloseConnectionAfterEachDatabaseAccess is false.
        /// </summary>
        private void EndTransaction()
        {
            _transaction.Dispose();
            _transaction = null;

            // With the default flag the connection is disposed here; otherwise it stays held for
            // further accesses until CloseConnection.
            if (_closeConnectionAfterEachDatabaseAccess)
                CloseConnection();
        }

        #endregion

        #region Execute
        /// <summary>
        /// The table name is derived only for a statement with exactly one domain. A table particle
        /// with namespace "dbo" and table "Orders" gives "dbo.Orders", and one with an empty
        /// namespace gives just "Orders". A non-table single domain gives "", and anything else
        /// leaves null.
        /// </summary>
        public object Execute(IMetaQuery query)
        {
            string tableNameIncludingNamespace = null;

            IStatement statement = query as IStatement;
            if (statement != null && statement.Domain != null && statement.Domain.Domains.Length == 1)
            {
                IParticleTableName particleTableName = statement.Domain.Domains[0] as IParticleTableName;
                if (particleTableName != null)
                {
                    tableNameIncludingNamespace = string.Format("{0}{1}{2}",
                        !string.IsNullOrEmpty(particleTableName.NamespaceName) ? particleTableName.NamespaceName : "",
                        !string.IsNullOrEmpty(particleTableName.NamespaceName) ? "." : "",
                        particleTableName.TableName);
                }
                else
                {
                    tableNameIncludingNamespace = "";
                }
            }
            // The query factory renders the meta query into provider SQL, which the private
            // overload then executes.
            return this.Execute(this.queryFactory.Create(query), tableNameIncludingNamespace);
        }

        public object Execute(string query)
        {
            return this.Execute(query, null);
        }

        /// <summary>
        /// The query runs twice: a schema-only reader collects the provider's column schema table,
        /// then the adapter fills key information and rows. The resulting DataTable gets the query
        /// text and per-column metadata as extended properties.
        /// </summary>
        private DataTable Execute(string query, string tableNameIncludingNamespace)
        {
            DataTable dataTable = new DataTable();
            DataTable schemaTable = null;

            using (DbDataAdapter dataAdapter = providerFactory.CreateDataAdapter())
            {
                DbCommand dbCMD = providerFactory.CreateCommand();

                DbConnection connection = GetConnection();
                try
                {
                    dbCMD.Connection = connection;
                    // _transaction is null outside a transaction; inside one, this puts the
                    // command into the transaction begun by BeginTransaction.
                    dbCMD.Transaction = _transaction;
                    dbCMD.CommandText = query;

                    // SchemaOnly returns column metadata without fetching rows; the reader is
                    // closed before the adapter reuses the command and connection.
                    DbDataReader reader = dbCMD.ExecuteReader(CommandBehavior.SchemaOnly);
                    schemaTable = reader.GetSchemaTable();
                    reader.Close();

                    dataAdapter.SelectCommand = dbCMD;

                    // SchemaType.Source brings the source key and constraints into the table,
                    // which is what sets PrimaryKey for the check below.
                    dataAdapter.FillSchema(dataTable, SchemaType.Source);

                    // Composite keys and string or Guid keys are left unchanged, so rows added to
                    // those tables need their key values set by the caller.
                    if (dataTable.PrimaryKey != null && dataTable.PrimaryKey.Length == 1
                        && dataTable.PrimaryKey[0].DataType != typeof(string) && dataTable.PrimaryKey[0].DataType != typeof(Guid))
                    {   //If the table data schema primary key is one column, then make it autoincreasment, and the AutoIncrementSeed will be self increasting
                        dataTable.PrimaryKey[0].AutoIncrementSeed = 1;
                        dataTable.PrimaryKey[0].AutoIncrement = true;
                    }

                    dataAdapter.Fill(dataTable);
                }
                finally
                {
                    // Closes the connection (unless it is held) before the adapter is disposed.
                    ReleaseConnection(connection);
                }
            }

            // Stored after the connection is released; UpdateTable depends on this entry.
            dataTable.ExtendedProperties.Add(ExtendedPropertyNameQuery, query);
            WriteTableSchemaInformationInExtendedProperties(dataTable, tableNameIncludingNamespace, schemaTable);

            return dataTable;
        }

        /// <summary>
        /// Returns the affected-row count as reported by the provider for the statement.
        /// </summary>
        public int ExecuteNonQuery(string statement)
        {
            DbCommand dbCMD = providerFactory.CreateCommand();

            int row = 0;
            DbConnection connection = GetConnection();
            try
            {
                dbCMD.Connection = connection;
                dbCMD.Transaction = _transaction;
                dbCMD.CommandText = statement;

                row = dbCMD.ExecuteNonQuery();
            }
            finally
            {
                ReleaseConnection(connection);
            }

            return row;
        }

        public int ExecuteNonQuery(IMetaQuery statement)
        {
            return this.ExecuteNonQuery(this.queryFactory.Create(statement));
        }

        /// <summary>
        /// The default supplies no commands, so UpdateTable falls back to a provider command
        /// builder; derived adapters override this to supply their own set.
        /// </summary>
        protected virtual void GetUpdateCommands(DataTable dataTable, DbConnection connection, out DbCommand insertCommand, out DbCommand updateCommand, out DbCommand deleteCommand)
        {
            insertCommand = null;
            updateCommand = null;
            deleteCommand = null;
        }
        
        /// <summary>
        /// Expects a DataTable returned by Execute, because the select text comes from its extended
        /// properties; pending row changes are written back, and the method returns the number of
        /// rows the adapter reports as updated.
        /// </summary>
        public int UpdateTable(object dataTable)
        {
            DataTable dt = dataTable as DataTable;
            string query = dt.ExtendedProperties[ExtendedPropertyNameQuery] as string;
            using (DbDataAdapter dataAdapter = providerFactory.CreateDataAdapter())
            {
                DbCommand selectCommand = providerFactory.CreateCommand();
                int updatedRows = 0;

                DbConnection connection = GetConnection();
                try
                {
                    selectCommand.Connection = connection;
                    selectCommand.Transaction = _transaction;
                    selectCommand.CommandText = query;

                    dataAdapter.SelectCommand = selectCommand;

                    DbCommand insertCommand;
                    DbCommand updateCommand;
                    DbCommand deleteCommand;
                    GetUpdateCommands(dt, connection, out insertCommand, out updateCommand, out deleteCommand);
                    // Custom commands are used only if all three are supplied; a partial set is
                    // ignored and the builder generates all of them.
                    if (insertCommand != null && updateCommand != null && deleteCommand != null)
                    {
                        dataAdapter.InsertCommand = insertCommand;
                        dataAdapter.UpdateCommand = updateCommand;
                        dataAdapter.DeleteCommand = deleteCommand;
                        // The chained assignment places all three custom commands in the current
                        // transaction, or none when it is null.
                        insertCommand.Transaction = updateCommand.Transaction = deleteCommand.Transaction = _transaction;
                    }
                    else
                    {
                        DbCommandBuilder commandBuilder = providerFactory.CreateCommandBuilder();
                        // Square-bracket quoting is applied only for SQL Server workspaces;
                        // other providers keep the builder's defaults.
                        if (connectionInformation.WorkspaceTypeDatabase == WorkspaceTypeDatabase.MsSqlServer)
                        {
                            commandBuilder.QuotePrefix = "[";
                            commandBuilder.QuoteSuffix = "]";
                        }
                        // Attaching the builder lets the adapter generate insert, update and
                        // delete commands from the select command during Update.
                        commandBuilder.DataAdapter = dataAdapter;
                    }

                    updatedRows = dataAdapter.Update(dt);
                }
                finally
                {
                    ReleaseConnection(connection);
                }

                return updatedRows;
            }
        }

        #endregion

        #region GetDatabaseName

        /// <summary>
        /// Gets the name of the database.
        /// </summary>
        public string GetDatabaseName()
        {
            DbConnection connection = GetConnection();
            try
            {
                // The database name is read before the finally block releases the connection.
                return connection.Database;
            }
            finally
            {
                ReleaseConnection(connection);
            }
        }

        #endregion

        #region GetDataTableSchema

        protected DataTable ReadSchema(string collectionName)
        {
            return ReadSchema(collectionName, null);
        }

        /// <summary>
        /// Reads a provider metadata collection by name; null restrictions call the unrestricted
        /// GetSchema overload.
        /// </summary>
        protected DataTable ReadSchema(string collectionName, string[] restrictions)
        {
            DataTable schemaTable = null;

            DbConnection connection = GetConnection();
            try
            {
                if (restrictions == null)
                    schemaTable = connection.GetSchema(collectionName);
                else
                    schemaTable = connection.GetSchema(collectionName, restrictions);
            }
            finally
            {
                ReleaseConnection(connection);
            }

            return schemaTable;
        }

        /// <summary>
        /// Builds SELECT TOP 1 * on the table and runs it as a meta query. The result carries the
        /// full column metadata but at most one data row, and its TableName is set to the derived
        /// table name.
        /// </summary>
        protected DataTable GetDataTableForSchemaExtraction(string tableNameIncludingNameSpace)
        {
            IParticleTableName particleTableName = GetParticleTableName(tableNameIncludingNameSpace);

            IParticleColumn particleColumn = Global.Database.MetaQuery.ParticleFactory.CreateColumn("*", particleTableName);
            IProjection projection = Global.Database.MetaQuery.ProjectionFactory.Create(ProjectionModifier.TOP, 1, new IElementProjection[] { particleColumn });
            IDomain domain = Global.Database.MetaQuery.DomainFactory.Create(particleTableName);

            IMetaQuery metaQuery = Global.Database.MetaQuery.StatementFactory.CreateStatement(StatementKeyWord.SELECT, projection, domain, null, null, null);

            return this.Execute(metaQuery) as DataTable;
        }

        #endregion

        /// <summary>
        /// Sets the table name and foreign-key map on the result, then copies alias, description,
        /// precision, system flag and length onto each DataColumn whose name matches a schema row.
        /// </summary>
        private void WriteTableSchemaInformationInExtendedProperties(DataTable dataTable, string tableNameIncludingNamespace, DataTable schemaTable)
        {
            if (dataTable == null)
            {
                return;
            }
            if (tableNameIncludingNamespace == null)
            {
                tableNameIncludingNamespace = "";
            }
            // A null name becomes "" first, so TableName is never null and the foreign-key lookup
            // always receives a string.
            dataTable.TableName = tableNameIncludingNamespace;
            dataTable.ExtendedProperties.Add("ForeignKeySourceDictionary", this.GetForeignKeyColumnIdentifiers(tableNameIncludingNamespace));
            foreach (DataRow schemaTableRow in schemaTable.Rows)
            {
                IColumnSchema columnSchema = GetColumnSchemaFromColumnSchemaTableRow(schemaTableRow);
                // Skipping columns that already have AliasName keeps a repeated column name in the
                // schema table from adding the same property keys twice, which would make Add
                // throw.
                if (dataTable.Columns.Contains(columnSchema.ColumnIdentifier.ColumnName)
                    && !dataTable.Columns[columnSchema.ColumnIdentifier.ColumnName].ExtendedProperties.Contains("AliasName"))
                {
                    DataColumn dataColumn = dataTable.Columns[columnSchema.ColumnIdentifier.ColumnName];
                    dataColumn.ExtendedProperties.Add("AliasName", columnSchema.ColumnAlias);
                    dataColumn.ExtendedProperties.Add("Description", columnSchema.Description);
                    dataColumn.ExtendedProperties.Add("NumericPrecision", columnSchema.NumericPrecision);
                    dataColumn.ExtendedProperties.Add("ScalePrecision", columnSchema.ScalePrecision);
                    dataColumn.ExtendedProperties.Add("IsSystemColumn", columnSchema.IsSystemColumn);
                    dataColumn.ExtendedProperties.Add("CharMaxLength", columnSchema.CharMaxLength);
                }
            }
        }

        /// <summary>
        /// Returns a particle table name for the (maybe namespace-suffixed) table name.
        /// </summary>
        public IParticleTableName GetParticleTableName(string tableName)
        {
            // Splitting any namespace prefix from the table name is left to the particle factory.
            return Global.Database.MetaQuery.ParticleFactory.CreateTable(tableName);
        }

        #endregion

        #endregion
    }
}
