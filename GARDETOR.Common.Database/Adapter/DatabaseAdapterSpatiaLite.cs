/*
 * Extends the SQLite adapter for SpatiaLite databases. Each connection is opened with extensions
 * enabled and mod_spatialite loaded, and a full garbage collection runs after a connection closes.
 * For DataTable updates it builds its own INSERT, UPDATE and DELETE commands. Identifiers in these
 * commands are bracket-quoted, and values are bound through sequential @paramN parameters tied to
 * columns by SourceColumn. The column named "Shape" is wrapped in GeomFromEWKT, and UPDATE and
 * DELETE find their rows by the original primary key values.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using System.Data;
using System.Data.Common;

using GARDETOR.Common.Database.Schema;
using GARDETOR.Common.Database.ConnectionInformation;
using GARDETOR.Common.Database.Query;
using GARDETOR.Common.Database.MetaQuery;
using GARDETOR.Common.Core;
using GARDETOR.Common.Core.Reflection;


namespace GARDETOR.Common.Database.Adapter
{
    internal class DatabaseAdapterSpatiaLite : DatabaseAdapterSQLite
    {
        /// <summary>
        /// Identifiers are wrapped in square brackets; EscapeIdentifier doubles the closing bracket
        /// inside names to match.
        /// </summary>
        private const string QUOTEPREFIX = "[";
        private const string QUOTESUFFIX = "]";

        /// <summary>
        /// The geometry column is found by this name without regard to case, not by its type.
        /// </summary>
        private const string _geometryColumnSchemaName = "Shape";

        #region Constructor
        public DatabaseAdapterSpatiaLite(IBasicFrame bf, IConnectionInformation ci, IQueryFactory queryFactory)
            : base(bf, ci, queryFactory)
        {
            // Appended to the list inherited from the SQLite adapter, so the base also sees these
            // SpatiaLite metadata and index table names through TableNamesToIgnore.
            _tableNamesToIgnore.AddRange(new List<string>() { "SpatialIndex", "spatial_ref_sys", "spatialite_history", "sql_statements_log", "idx_*", "geometry_columns*", "views_geometry_columns*", "virts_geometry_columns*" });
        }
        #endregion

        #region Override methods

        protected override void OpenConnection(DbConnection connection)
        {
            // Uses "as", so a connection that is not an SQLiteConnection becomes null and fails on
            // the next line.
            System.Data.SQLite.SQLiteConnection spatiaLiteConnection = connection as System.Data.SQLite.SQLiteConnection;
            // The connection is opened before extensions are enabled and loaded, because extension
            // loading needs an open connection.
            spatiaLiteConnection.Open();

            spatiaLiteConnection.EnableExtensions(true);
            // Loads the spatial functions, including GeomFromEWKT used by the generated commands,
            // into this connection.
            spatiaLiteConnection.LoadExtension("mod_spatialite");
        }

        protected override void CleanUpAfterConnectionClosed()
        {
            // Solution thanks to http://sourceforge.net/p/sqlite-dot-net/tickets/16/

            // MSCOREE.DLL exception when opening shapefile (DOT.NET behaviour)
            GC.Collect();
            // Waiting for finalizers after the collection lets the finalizers of unreferenced
            // SQLite objects finish before the base cleanup runs.
            GC.WaitForPendingFinalizers();

            base.CleanUpAfterConnectionClosed();
        }

        public override IDatabaseSchema GetDatabaseSchema()
        {
            return new DatabaseSchemaSpatiaLite(this);
        }

        public override ITableSchema GetDataTableSchema(string tableNameIncludingNameSpace)
        {
            IParticleTableName metaTableName = GetParticleTableName(tableNameIncludingNameSpace);
            IColumnSchema[] primaryKey = null;
            List<IColumnSchema> columnSchemas = GetColumnSchemas(tableNameIncludingNameSpace, out primaryKey);
            return new TableSchemaSpatiaLite(metaTableName.NamespaceName, metaTableName.TableName, columnSchemas, primaryKey, BasicFrame);
        }

        /// <summary>
        /// Replaces the base's command generation so geometry values go through GeomFromEWKT; each
        /// command is bound to the given connection.
        /// </summary>
        protected override void GetUpdateCommands(System.Data.DataTable dataTable, DbConnection connection, out DbCommand insertCommand, out DbCommand updateCommand, out DbCommand deleteCommand)
        {
            insertCommand = GetInsertCommand(dataTable, connection);
            updateCommand = GetUpdateCommand(dataTable, connection);
            deleteCommand = GetDeleteCommand(dataTable, connection);
            return;
        }
        #endregion

        #region Helper methods

        private DbCommand GetInsertCommand(System.Data.DataTable dataTable, DbConnection connection)
        {
            //Check geometry column
            int geometryColumnIndex = GetGeometryColumnIndex(dataTable);

            DbCommand cmd = providerFactory.CreateCommand();
            cmd.Connection = connection;

            System.Text.StringBuilder cmdString = new System.Text.StringBuilder();
            cmdString.AppendFormat(@"INSERT INTO {0}{2}{1} (", QUOTEPREFIX, QUOTESUFFIX, EscapeIdentifier(dataTable.TableName));

            // create the columns first...
            for (int i = 0; i < dataTable.Columns.Count; i++)
            {
                DataColumn c = dataTable.Columns[i];
                cmdString.AppendFormat(@"{0}{2}{1}", QUOTEPREFIX, QUOTESUFFIX, EscapeIdentifier(c.ColumnName));
                if (i != dataTable.Columns.Count - 1)
                {
                    cmdString.Append(", ");
                }
                CreateAndAddParameter(cmd, c);
            }


            // ...then the values
            cmdString.Append(") VALUES (");
            // Loops over parameters rather than columns, which only lines up because the loop
            // above added exactly one parameter per column.
            for (int i = 0; i < cmd.Parameters.Count; i++)
            {
                DbParameter param = cmd.Parameters[i];
                if (i == geometryColumnIndex)
                {
                    cmdString.AppendFormat("GeomFromEWKT({0})", param.ParameterName);
                }
                else
                {
                    cmdString.Append(param.ParameterName);
                }

                if (i != cmd.Parameters.Count - 1)
                {
                    cmdString.Append(", ");
                }
            }
            cmdString.Append(")");

            cmd.CommandText = cmdString.ToString();
            return cmd;
        }

        private DbCommand GetUpdateCommand(System.Data.DataTable dataTable, DbConnection connection)
        {
            //Check geometry column
            int geometryColumnIndex = GetGeometryColumnIndex(dataTable);

            DbCommand cmd = providerFactory.CreateCommand();
            cmd.Connection = connection;

            System.Text.StringBuilder cmdString = new System.Text.StringBuilder();
            cmdString.AppendFormat(@"UPDATE {0}{2}{1} SET ", QUOTEPREFIX, QUOTESUFFIX, EscapeIdentifier(dataTable.TableName));

            for (int i = 0; i < dataTable.Columns.Count; i++)
            {
                DataColumn c = dataTable.Columns[i];
                DbParameter p = CreateAndAddParameter(cmd, c);

                if (i == geometryColumnIndex)
                {
                    cmdString.AppendFormat(@"{0}{2}{1} = GeomFromEWKT({3})", QUOTEPREFIX, QUOTESUFFIX, EscapeIdentifier(c.ColumnName), p.ParameterName);
                }
                else
                {
                    cmdString.AppendFormat(@"{0}{2}{1} = {3}", QUOTEPREFIX, QUOTESUFFIX, EscapeIdentifier(c.ColumnName), p.ParameterName);
                }

                if (i != dataTable.Columns.Count - 1)
                {
                    cmdString.Append(", ");
                }
            }

            // Runs after the SET list so that the key parameters come after the column parameters
            // in the collection and in the text.
            AppendPrimaryKeyWhereClause(dataTable, cmdString, cmd);
            cmd.CommandText = cmdString.ToString();
            return cmd;
        }

        /// <summary>
        /// Binds only the primary key parameters, since a delete needs nothing but the row's
        /// original key.
        /// </summary>
        private DbCommand GetDeleteCommand(System.Data.DataTable dataTable, DbConnection connection)
        {
            DbCommand cmd = providerFactory.CreateCommand();
            cmd.Connection = connection;

            System.Text.StringBuilder cmdString = new System.Text.StringBuilder();
            cmdString.AppendFormat(@"DELETE FROM {0}{2}{1}", QUOTEPREFIX, QUOTESUFFIX, EscapeIdentifier(dataTable.TableName));

            AppendPrimaryKeyWhereClause(dataTable, cmdString, cmd);
            cmd.CommandText = cmdString.ToString();
            return cmd;
        }

        private System.Data.Common.DbParameter CreateAndAddParameter(DbCommand command, DataColumn column)
        {
            DbParameter param = command.CreateParameter();
            param.DbType = GetDbType(column.DataType);
            // Counting the parameters already present gives unique sequential names within one
            // command: the first gets @param1 and the third @param3.
            param.ParameterName = string.Format("@param{0}", command.Parameters.Count + 1);
            // SourceColumn lets the data adapter fill this parameter from the matching DataTable
            // column for each row.
            param.SourceColumn = column.ColumnName;
            command.Parameters.Add(param);
            return param;
        }

        /// <summary>
        /// Checks run in order: integer types become Int64, decimal types become Double,
        /// TypeCodeGI.Object becomes Object, and everything else, such as DateTime or bool, is
        /// bound as String.
        /// </summary>
        private System.Data.DbType GetDbType(Type type)
        {
            TypeCodeGI typeCode = GARDETOR.Global.Core.Reflection.ReflectionManager.GetTypeCode(type);

            if (Global.Core.Reflection.ReflectionManager.IsTypeInteger(type))
            {
                return DbType.Int64;
            }

            if (Global.Core.Reflection.ReflectionManager.IsTypeDecimal(type))
            {
                return DbType.Double;
            }

            if (typeCode == TypeCodeGI.Object)
            {
                return DbType.Object;
            }

            return DbType.String;
        }

        /// <summary>
        /// Returns the first column whose name equals "Shape" ignoring case, or -1 when there is
        /// none, so that no value gets GeomFromEWKT.
        /// </summary>
        private int GetGeometryColumnIndex(DataTable dataTable)
        {
            string columnName = _geometryColumnSchemaName;

            for (int i = 0; i < dataTable.Columns.Count; i++)
            {
                if (dataTable.Columns[i].ColumnName.Equals(columnName, StringComparison.CurrentCultureIgnoreCase))
                {
                    return i;
                }
            }

            return -1;
        }

        private void AppendPrimaryKeyWhereClause(DataTable dataTable, System.Text.StringBuilder commandText, DbCommand command)
        {
            commandText.Append(" WHERE (");
            // Composite keys are joined with AND, for example ([A] = @param4 AND [B] = @param5).
            for (int i = 0; i < dataTable.PrimaryKey.Length; i++)
            {
                DataColumn c = dataTable.PrimaryKey[i];
                DbParameter param = CreateAndAddParameter(command, c);
                // Binds the value the row had when loaded, so a row whose key was edited is still
                // found by its old key.
                param.SourceVersion = DataRowVersion.Original;
                commandText.AppendFormat(@"{0}{2}{1} = {3}", QUOTEPREFIX, QUOTESUFFIX, EscapeIdentifier(c.ColumnName), param.ParameterName);
                if (i != dataTable.PrimaryKey.Length - 1)
                {
                    commandText.Append(" AND ");
                }
            }

            commandText.Append(")");
        }

        /// <summary>
        /// Doubles each closing bracket, so "a]b" becomes "a]]b" and is written as [a]]b]; a null
        /// name is returned unchanged.
        /// </summary>
        private static string EscapeIdentifier(string identifier)
        {
            if (identifier == null)
            {
                return identifier;
            }

            return identifier.Replace(QUOTESUFFIX, QUOTESUFFIX + QUOTESUFFIX);
        }
        #endregion
    }
}
