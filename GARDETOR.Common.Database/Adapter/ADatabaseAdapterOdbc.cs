/*
 * Reads database metadata (table and view names, column schemas, primary keys and foreign keys)
 * through a System.Data.Odbc connection, for adapters whose underlying database connection is
 * ODBC. The public methods query provider schema collections through ReadSchema, then turn each
 * row into column identifiers and column schemas via the global factories. Because different
 * drivers name their schema columns differently, values are looked up under several alternative
 * column names and, where a conversion fails, a fixed default is kept. Subclasses supply the table
 * and namespace ignore lists that filter name listings, and the nested native wrapper opens its
 * own odbc32 connection to list foreign keys through SQLForeignKeys.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Runtime.InteropServices;
using GARDETOR.Common.Core;
using GARDETOR.Common.Database.ConnectionInformation;
using GARDETOR.Common.Database.MetaQuery;
using GARDETOR.Common.Database.Query;
using GARDETOR.Common.Database.Schema;

namespace GARDETOR.Common.Database.Adapter
{
    /// <summary>
    /// <para>Handles access of a database via an ODBC connection (via the Odbc.NET namespace)</para>
    /// <para>While this class is designed for use when the application requires an Odbc based connection, it is required to be used as the base class of INativeDatabaseAdapter's and IStaticCommandDatabaseAdapter's who's underlying Db connection is via ODBC (rather than directly extending the INativeDatabaseAdapter interface)</para>
    /// </summary>
    abstract class ADatabaseAdapterOdbc : ADatabaseAdapter
    {
        #region Class : ODBCAPI
        //NOTE: THIS CLASS IS A FUDGE BECAUSE... To Retrieve FK relationships using the System.Data.Odbc Namespace a seperate connection/command MUST be created.. 
        private class ODBCAPI : IDisposable
        {
            #region CONSTANTS
            /// <summary>
            /// Named values from the ODBC C API, passed as handle types, option codes and return
            /// codes to the odbc32 calls below; only some are used in this class.
            /// </summary>
            private const Int16 SQL_HANDLE_ENV = 1;
            private const Int16 SQL_HANDLE_DBC = 2;
            private const Int16 SQL_HANDLE_STMT = 3;
            private const Int16 SQL_HANDLE_DESC = 4;
            private const Int16 SQL_DRIVER_NOPROMPT = 0;
            private const Int16 SQL_DRIVER_COMPLETE = 1;
            private const Int16 SQL_DRIVER_PROMPT = 2;
            private const Int16 SQL_DRIVER_COMPLETE_REQUIRED = 3;
            private const Int16 SQL_SUCCESS = 0;
            private const Int16 SQL_SUCCESS_WITH_INFO = 1;
            private const Int16 SQL_NO_DATA = 100;
            private const Int32 SQL_ATTR_ODBC_VERSION = 200;
            private const Int32 SQL_OV_ODBC2 = 2;
            private const Int32 SQL_OV_ODBC3 = 3;
            private const Int32 SQL_CLOSE = 0;
            private const Int32 SQL_DROP = 1;
            private const Int32 SQL_UNBIND = 2;
            private const Int32 SQL_RESET_PARAMS = 3;
            private const Int16 SQL_UNKNOWN_TYPE = 0;
            private const Int16 SQL_CHAR = 1;
            private const Int16 SQL_NUMERIC = 2;
            private const Int16 SQL_DECIMAL = 3;
            private const Int16 SQL_INTEGER = 4;
            private const Int16 SQL_SMALLINT = 5;
            private const Int16 SQL_FLOAT = 6;
            private const Int16 SQL_REAL = 7;
            private const Int16 SQL_DOUBLE = 8;
            #endregion

            #region IMPORTS
            //*******************************
            // Imports - SQL-related (odbc32.dll)
            //*******************************
            [DllImport("odbc32.dll", EntryPoint = "SQLAllocHandle")]
            private static extern short SQLAllocHandle(short hType, IntPtr inputHandle, out IntPtr outputHandle);

            [DllImport("odbc32.dll", EntryPoint = "SQLFreeHandle")]
            private static extern short SQLFreeHandle(short hType, IntPtr handle);

            [DllImport("odbc32.dll", EntryPoint = "SQLFreeStmt")]
            private static extern short SQLFreeStmt(IntPtr hStatement, Int16 option);


            [DllImport("odbc32.dll", EntryPoint = "SQLSetEnvAttr", SetLastError = true)]
            private static extern short SQLSetEnvAttr(IntPtr henv, Int32 attribute, IntPtr valuePtr, Int32 strLength);

            [DllImport("odbc32.dll", EntryPoint = "SQLFreeEnv")]
            private static extern short SQLFreeEnv(IntPtr hEnvironment);


            /// <summary>
            /// The connection string is passed as a StringBuilder with an explicit length, and a
            /// second StringBuilder with its capacity receives the completed connection string from
            /// the driver.
            /// </summary>
            [DllImport("odbc32.dll", EntryPoint = "SQLDriverConnect", SetLastError = true)]
            private static extern short SQLDriverConnect(IntPtr hConn, IntPtr hWindow, StringBuilder inConnectionString, Int16 inConnectionStringLength, StringBuilder outConnectionString, Int16 outConnectionStringLength, IntPtr lengthOfOutConnectionString, Int16 driverCompletionFlag);

            [DllImport("odbc32.dll", EntryPoint = "SQLDisconnect")]
            private static extern short SQLDisconnect(IntPtr hConn);

            [DllImport("odbc32.dll", EntryPoint = "SQLBindCol")]
            private static extern short SQLBindCol(IntPtr hStatement, Int16 columnIndex, Int16 columnType, IntPtr value, Int32 valueBufferLength, out IntPtr strLen);

            [DllImport("odbc32.dll", EntryPoint = "SQLForeignKeys")]
            private static extern short SQLForeignKeys(IntPtr hStatement, StringBuilder catalogName, Int16 catalogNameLength, StringBuilder schemaName, Int16 schemaNameLength, StringBuilder tableName, Int16 tableNameLength, StringBuilder foreignKeyCatalogName, Int16 foreignKeyCatalogNameLength, StringBuilder foreignKeySchemaName, Int16 foreignKeySchemaNameLength, StringBuilder foreignKeyTableName, Int16 foreignKeyTableNameLength);

            [DllImport("odbc32.dll", EntryPoint = "SQLFetch")]
            private static extern short SQLFetch(IntPtr hStatement);

            [DllImport("odbc32.dll", EntryPoint = "SQLGetDiagRec", CharSet = CharSet.Unicode)]
            private static extern Int16 SQLGetDiagRec(Int16 handleType, Int32 statementHandle, Int16 record, System.Text.StringBuilder sqlState, out Int32 nativeError, System.Text.StringBuilder errorMsg, Int16 errorMsgMax, out Int16 errorMsgLength); 
            #endregion

            #region CONNECTION VARIABLES
            /// <summary>
            /// Set only after SQLDriverConnect succeeds, so Dispose calls SQLDisconnect only for a
            /// connection that was actually opened.
            /// </summary>
            bool _connected;
            /// <summary>
            /// Guards Dispose so an explicit call followed by the finalizer, or repeated calls,
            /// free the handles only once.
            /// </summary>
            bool _disposed;
            /// <summary>
            /// Both handles start as IntPtr.Zero and go back to it once freed; Dispose tests for
            /// zero to decide which handles still need releasing.
            /// </summary>
            IntPtr _environmentHandle = IntPtr.Zero;
            IntPtr _connectionHandle = IntPtr.Zero;
            #endregion

            #region CONSTRUCTOR
            /// <summary>
            /// Opens a native connection in four ordered steps, each building on the handle from
            /// the previous one: environment handle, ODBC version attribute, connection handle,
            /// then SQLDriverConnect. Any failing step throws, and the version must be set on the
            /// environment before a connection handle is allocated from it.
            /// </summary>
            public ODBCAPI(string connectionString)
            {
                StringBuilder diagMessage = new StringBuilder(1024);
                Int32 nativeError = 0;
                StringBuilder errorMessage = new StringBuilder(1024);
                Int16 messageLength = 0;

                //----------------------------
                //--STEP 1: Allocate enviroment handle
                short retValue = SQLAllocHandle(ODBCAPI.SQL_HANDLE_ENV, _environmentHandle, out _environmentHandle);
                // Allocating the environment handle must return exactly SQL_SUCCESS;
                // SQL_SUCCESS_WITH_INFO is treated as a failure here, unlike at the connect step.
                if (retValue != ODBCAPI.SQL_SUCCESS)
                {
                    throw new Exception("ODBCAPI: Failed to allocate environment handle.");
                }

                //----------------------------
                //--STEP 2: Set the environment attributes
                retValue = SQLSetEnvAttr(_environmentHandle, SQL_ATTR_ODBC_VERSION, (IntPtr)SQL_OV_ODBC2, 0);
                // A non-success result reads the first diagnostic record for the environment into
                // the local buffers before throwing; the thrown message does not include that
                // text.
                if (retValue != ODBCAPI.SQL_SUCCESS)
                {
                    SQLGetDiagRec(SQL_HANDLE_ENV, ((IntPtr)_environmentHandle).ToInt32(), 1, diagMessage, out nativeError, errorMessage, 1024, out messageLength);
                    throw new Exception("ODBCAPI: Failed to set environment variable.");
                }

                //----------------------------
                //--STEP 3: Allocate connection handle
                retValue = SQLAllocHandle(SQL_HANDLE_DBC, _environmentHandle, out _connectionHandle);
                // The connection handle is allocated from the environment handle, so it must be
                // freed before the environment handle (Dispose keeps that order).
                if (retValue != SQL_SUCCESS)
                {
                    throw new Exception("ODBCAPI: ");
                }

                //----------------------------
                //--STEP 4: connect to the Db
                StringBuilder stringBuilderConnectionString = new StringBuilder(connectionString);
                // 1024-character buffer for the completed connection string that SQLDriverConnect
                // writes back.
                StringBuilder stringBuilderConnectionStringOut = new StringBuilder(1024);
                IntPtr hWindow = IntPtr.Zero;
                // SQL_DRIVER_NOPROMPT with no window handle means the driver never shows a dialog;
                // the string must already hold everything needed to connect.
                short dbReturnCode = SQLDriverConnect(_connectionHandle, IntPtr.Zero, stringBuilderConnectionString, (short)stringBuilderConnectionString.Length, stringBuilderConnectionStringOut, (short)stringBuilderConnectionStringOut.Capacity, hWindow, SQL_DRIVER_NOPROMPT);
                // Both SQL_SUCCESS and SQL_SUCCESS_WITH_INFO count as a successful connect;
                // anything else reads the connection's first diagnostic record and throws.
                if ((dbReturnCode != SQL_SUCCESS) && (dbReturnCode != SQL_SUCCESS_WITH_INFO))
                {
                    SQLGetDiagRec(SQL_HANDLE_DBC, ((IntPtr)_connectionHandle).ToInt32(), 1, diagMessage, out nativeError, errorMessage, 1024, out messageLength);
                    throw new Exception("ODBCAPI: Failed to connect to database.");
                }
                _connected = true;
            }

            /// <summary>
            /// Finalizer fallback so the native handles are released even if a caller never
            /// disposes the wrapper.
            /// </summary>
            ~ODBCAPI()
            {
                Dispose();
            }

            #endregion

            #region METHODS
            /// <summary>
            /// Releases native resources in reverse order of creation: disconnect, free the
            /// connection handle, then free the environment handle.
            /// </summary>
            public void Dispose()
            {
                if (_disposed)
                    return;
                // The flag is set before any release work, so a second call returns at once even
                // if a native call below does not return success.
                _disposed = true;
                
                if (_connected)
                {
                    _connected = false;
                    SQLDisconnect(_connectionHandle);
                }

                //free resources...
                if (_connectionHandle != IntPtr.Zero)
                {
                    // Each handle is zeroed right after it is freed, so the checks in this method
                    // see it as already released.
                    SQLFreeHandle(ODBCAPI.SQL_HANDLE_DBC, _connectionHandle);
                    _connectionHandle = IntPtr.Zero;
                }
                
                if (_environmentHandle != IntPtr.Zero)
                {
                    SQLFreeHandle(ODBCAPI.SQL_HANDLE_ENV, _environmentHandle);
                    _environmentHandle = IntPtr.Zero;
                }
            }        

            /// <summary>
            /// Lists foreign keys in other tables that point at the given table; each key is a
            /// column of the given table and each value the column that refers to it.
            /// </summary>
            public Dictionary<IColumnIdentifier, IColumnIdentifier> GetForeignKeyColumnIdentifiersReferencingTable(string tableName, string tableSchemaName)
            {
                return GetForeignKeyColumnIdentifiers(tableName, tableSchemaName, true);
            }

            /// <summary>
            /// Lists the foreign keys declared on the given table; each key is a column of the
            /// given table and each value the column it refers to.
            /// </summary>
            public Dictionary<IColumnIdentifier, IColumnIdentifier> GetForeignKeyColumnIdentifiersOfTable(string tableName, string tableSchemaName)
            {
                return GetForeignKeyColumnIdentifiers(tableName, tableSchemaName, false);
            }

            /// <summary>
            /// Writes a zero byte at the start of each buffer, so Marshal.PtrToStringAnsi reads it
            /// as an empty string unless the next fetch writes a new value into it.
            /// </summary>
            private static void ClearBoundBuffers(params IntPtr[] buffers)
            {
                foreach (IntPtr buffer in buffers)
                    Marshal.WriteByte(buffer, 0);
            }

            /// <summary>
            /// Runs SQLFetch over the SQLForeignKeys result set and returns a dictionary whose keys
            /// are always columns of the named table. Result columns 1–4 (the referenced,
            /// primary-key side in the ODBC result layout) land in the buffers prefixed foreignKey,
            /// and columns 5–8 (the referencing side) in those prefixed pk. The flag selects
            /// whether the table is passed as the referenced table (true) or as the referencing
            /// table (false), and also which buffer set becomes the key.
            /// </summary>
            private Dictionary<IColumnIdentifier, IColumnIdentifier> GetForeignKeyColumnIdentifiers(string tableName, string tableSchemaName, bool returnColumnsReferencingTable)
            {
                //MaxDbName is MYSql_MAX_STRING_LENGTH.. this SHOULD work for other DBs too..
                short maxDBNameLength = 256;

                // Stays zero until the statement handle is allocated, so the finally block frees a
                // statement only if one was created.
                IntPtr fkStatementHandle = IntPtr.Zero;
                IntPtr foreignKeyCatalogNameDataBufferPtr, foreignKeyCatalogNameLengthPtr, foreignKeySchemaNameDataBufferPtr, foreignKeySchemaNameLengthPtr,
                    foreignKeyTableNameDataBufferPtr, foreignKeyTableNameLengthPtr, foreignKeyColumnNameDataBufferPtr, foreignKeyColumnNameLengthPtr;

                // Eight unmanaged 256-byte buffers, one per bound result column, which leaves room
                // for a 255-character name plus its terminating zero; all are freed in the finally
                // block.
                foreignKeyCatalogNameDataBufferPtr = Marshal.AllocHGlobal(maxDBNameLength);
                foreignKeyCatalogNameLengthPtr = IntPtr.Zero;

                foreignKeySchemaNameDataBufferPtr = Marshal.AllocHGlobal(maxDBNameLength);
                foreignKeySchemaNameLengthPtr = IntPtr.Zero;

                foreignKeyTableNameDataBufferPtr = Marshal.AllocHGlobal(maxDBNameLength);
                foreignKeyTableNameLengthPtr = IntPtr.Zero;

                foreignKeyColumnNameDataBufferPtr = Marshal.AllocHGlobal(maxDBNameLength);
                foreignKeyColumnNameLengthPtr = IntPtr.Zero;

                IntPtr pkCatalogNameDataBufferPtr, pkCatalogNameLengthPtr, pkSchemaNameDataBufferPtr, pkSchemaNameLengthPtr,
                    pkTableNameDataBufferPtr, pkTableNameLengthPtr, pkColumnNameDataBufferPtr, pkColumnNameLengthPtr;

                pkCatalogNameDataBufferPtr = Marshal.AllocHGlobal(maxDBNameLength);
                pkCatalogNameLengthPtr = IntPtr.Zero;

                pkSchemaNameDataBufferPtr = Marshal.AllocHGlobal(maxDBNameLength);
                pkSchemaNameLengthPtr = IntPtr.Zero;

                pkTableNameDataBufferPtr = Marshal.AllocHGlobal(maxDBNameLength);
                pkTableNameLengthPtr = IntPtr.Zero;

                pkColumnNameDataBufferPtr = Marshal.AllocHGlobal(maxDBNameLength);
                pkColumnNameLengthPtr = IntPtr.Zero;

                // From here on every path, including a thrown exception, reaches the finally block
                // that frees the buffers and the statement handle.
                try
                {
                    //----------------------------
                    //--STEP 1: Allocate statement handle
                    short returnCode = SQLAllocHandle(SQL_HANDLE_STMT, _connectionHandle, out fkStatementHandle);
                    // The statement handle is allocated on this wrapper's own connection, so the
                    // constructor must have connected successfully.
                    if (returnCode != SQL_SUCCESS)
                    {
                        throw new Exception("ODBCAPI: Failed to allocate statement handle.");
                    }

                    //----------------------------
                    //--STEP 2: Bind Columns
                    returnCode = SQLBindCol(fkStatementHandle, 1, SQL_CHAR, foreignKeyCatalogNameDataBufferPtr, maxDBNameLength, out foreignKeyCatalogNameLengthPtr);
                    // Each SQLBindCol ties a result column (1 to 8) to one buffer as character
                    // data; SQLFetch then writes every row straight into these buffers, which is
                    // why they are read with PtrToStringAnsi.
                    if (returnCode != SQL_SUCCESS)
                    {
                        throw new Exception("ODBCAPI: Failed to bind column.");
                    }

                    returnCode = SQLBindCol(fkStatementHandle, 2, SQL_CHAR, foreignKeySchemaNameDataBufferPtr, maxDBNameLength, out foreignKeySchemaNameLengthPtr);
                    if (returnCode != SQL_SUCCESS)
                    {
                        throw new Exception("ODBCAPI: Failed to bind column.");
                    }

                    returnCode = SQLBindCol(fkStatementHandle, 3, SQL_CHAR, foreignKeyTableNameDataBufferPtr, maxDBNameLength, out foreignKeyTableNameLengthPtr);
                    if (returnCode != SQL_SUCCESS)
                    {
                        throw new Exception("ODBCAPI: Failed to bind column.");
                    }

                    returnCode = SQLBindCol(fkStatementHandle, 4, SQL_CHAR, foreignKeyColumnNameDataBufferPtr, maxDBNameLength, out foreignKeyColumnNameLengthPtr);
                    if (returnCode != SQL_SUCCESS)
                    {
                        throw new Exception("ODBCAPI: Failed to bind column.");
                    }

                    returnCode = SQLBindCol(fkStatementHandle, 5, SQL_CHAR, pkCatalogNameDataBufferPtr, maxDBNameLength, out pkCatalogNameLengthPtr);
                    if (returnCode != SQL_SUCCESS)
                    {
                        throw new Exception("ODBCAPI: Failed to bind column.");
                    }

                    returnCode = SQLBindCol(fkStatementHandle, 6, SQL_CHAR, pkSchemaNameDataBufferPtr, maxDBNameLength, out pkSchemaNameLengthPtr);
                    if (returnCode != SQL_SUCCESS)
                    {
                        throw new Exception("ODBCAPI: Failed to bind column.");
                    }

                    returnCode = SQLBindCol(fkStatementHandle, 7, SQL_CHAR, pkTableNameDataBufferPtr, maxDBNameLength, out pkTableNameLengthPtr);
                    if (returnCode != SQL_SUCCESS)
                    {
                        throw new Exception("ODBCAPI: Failed to bind column.");
                    }

                    returnCode = SQLBindCol(fkStatementHandle, 8, SQL_CHAR, pkColumnNameDataBufferPtr, maxDBNameLength, out pkColumnNameLengthPtr);
                    if (returnCode != SQL_SUCCESS)
                    {
                        throw new Exception("ODBCAPI: Failed to bind column.");
                    }


                    StringBuilder fkRTable;
                    // A blank schema name is passed as a null pointer with length zero, so no
                    // schema is given to the driver.
                    if (String.IsNullOrWhiteSpace(tableSchemaName))
                        fkRTable = null;
                    else
                        fkRTable = new StringBuilder(tableSchemaName);

                    StringBuilder fkRName = new StringBuilder(tableName);

                    // When true the schema and table go into the first (referenced table) argument
                    // group, listing keys elsewhere that point at this table; when false they go
                    // into the last (referencing table) group, listing keys this table declares.
                    if(returnColumnsReferencingTable)
                        returnCode = SQLForeignKeys(fkStatementHandle, null, 0, fkRTable, (fkRTable == null) ? (short)0 : (short)fkRTable.Length, fkRName, (short)fkRName.Length, null, 0, null, 0, null, 0);
                    else
                        returnCode = SQLForeignKeys(fkStatementHandle, null, 0, null, 0, null, 0, null, 0, fkRTable, (fkRTable == null) ? (short)0 : (short)fkRTable.Length, fkRName, (short)fkRName.Length);
                    // Filled by the fetch loop below; Dictionary.Add throws if the same key column
                    // appears in two rows.
                    Dictionary<IColumnIdentifier, IColumnIdentifier> foreignKeyColumnIds = new Dictionary<IColumnIdentifier, IColumnIdentifier>();
                    // SQL_SUCCESS_WITH_INFO is accepted here, as at connect time; any other code
                    // throws, and the finally block still releases everything.
                    if ((returnCode != SQL_SUCCESS) && (returnCode != SQL_SUCCESS_WITH_INFO))
                    {
                        throw new Exception("ODBCAPI: Failed to get foreign key information.");
                    }

                    // Buffers are cleared before the first fetch and after every row, so no value
                    // from an earlier row can show through.
                    ClearBoundBuffers(foreignKeyCatalogNameDataBufferPtr, foreignKeySchemaNameDataBufferPtr, foreignKeyTableNameDataBufferPtr, foreignKeyColumnNameDataBufferPtr, pkCatalogNameDataBufferPtr, pkSchemaNameDataBufferPtr, pkTableNameDataBufferPtr, pkColumnNameDataBufferPtr);
                    // Each SQLFetch overwrites the bound buffers with the next row; the loop ends
                    // when the driver returns SQL_NO_DATA.
                    while ((returnCode = SQLFetch(fkStatementHandle)) != SQL_NO_DATA)
                    {
                        // Catalog values are read for both sides but are not passed to the
                        // identifier factory below.
                        string foreignKeyCatalogName = Marshal.PtrToStringAnsi(foreignKeyCatalogNameDataBufferPtr);
                        string foreignKeySchemaName = Marshal.PtrToStringAnsi(foreignKeySchemaNameDataBufferPtr);
                        string foreignKeyTableName = Marshal.PtrToStringAnsi(foreignKeyTableNameDataBufferPtr);
                        string foreignKeyColumnName = Marshal.PtrToStringAnsi(foreignKeyColumnNameDataBufferPtr);
                        string pkCatalogName = Marshal.PtrToStringAnsi(pkCatalogNameDataBufferPtr);
                        string pkSchemaName = Marshal.PtrToStringAnsi(pkSchemaNameDataBufferPtr);
                        string pkTableName = Marshal.PtrToStringAnsi(pkTableNameDataBufferPtr);
                        string pkColumnName = Marshal.PtrToStringAnsi(pkColumnNameDataBufferPtr);

                        // Identifiers are built from column, table and schema name only.
                        IColumnIdentifier foreignKeyColumn = Global.Database.Schema.ColumnIdentifierFactory.Create(foreignKeyColumnName, foreignKeyTableName, foreignKeySchemaName);
                        IColumnIdentifier primaryKeyColumn = Global.Database.Schema.ColumnIdentifierFactory.Create(pkColumnName, pkTableName, pkSchemaName);

                        // In the referenced-table case the foreignKey-prefixed buffers hold this
                        // table's column, so it becomes the key and the referring column from
                        // columns 5–8 the value; in the other case columns 5–8 hold this table's
                        // column, so the pk-prefixed identifier becomes the key.
                        if (returnColumnsReferencingTable)
                            foreignKeyColumnIds.Add(foreignKeyColumn, primaryKeyColumn); //RETURNING: Add foreignKeyColumn that references this.Table, with primaryKeyCOlumn from foreign TABLE
                        else
                            foreignKeyColumnIds.Add(primaryKeyColumn, foreignKeyColumn);//RETURNING: Add primaryKeyColumn from this.Table that is referenced by foreignKeyColumn from foreignTABLE
                        ClearBoundBuffers(foreignKeyCatalogNameDataBufferPtr, foreignKeySchemaNameDataBufferPtr, foreignKeyTableNameDataBufferPtr, foreignKeyColumnNameDataBufferPtr, pkCatalogNameDataBufferPtr, pkSchemaNameDataBufferPtr, pkTableNameDataBufferPtr, pkColumnNameDataBufferPtr);
                    }
                    // The return runs the finally block first, so every buffer and the statement
                    // are freed before the caller gets the dictionary.
                    return foreignKeyColumnIds;
                }
                finally
                {
                    // The buffers are freed whether or not binding or fetching reached them, since
                    // all eight were allocated before the try.
                    Marshal.FreeHGlobal(foreignKeyCatalogNameDataBufferPtr);
                    Marshal.FreeHGlobal(foreignKeySchemaNameDataBufferPtr);
                    Marshal.FreeHGlobal(foreignKeyTableNameDataBufferPtr);
                    Marshal.FreeHGlobal(foreignKeyColumnNameDataBufferPtr);
                    Marshal.FreeHGlobal(pkCatalogNameDataBufferPtr);
                    Marshal.FreeHGlobal(pkSchemaNameDataBufferPtr);
                    Marshal.FreeHGlobal(pkTableNameDataBufferPtr);
                    Marshal.FreeHGlobal(pkColumnNameDataBufferPtr);

                    if (fkStatementHandle != IntPtr.Zero)
                    {
                        // The statement's cursor is closed with SQL_CLOSE before the handle itself
                        // is freed.
                        SQLFreeStmt(fkStatementHandle, SQL_CLOSE);
                        SQLFreeHandle(SQL_HANDLE_STMT, fkStatementHandle);
                        fkStatementHandle = IntPtr.Zero;
                    }
                } 
            }
            #endregion
        }
        #endregion

        #region ABSTRACT METHODS
        /// <summary>
        /// Subclasses build the database-wide schema object for their database kind.
        /// </summary>
        public abstract override IDatabaseSchema GetDatabaseSchema();

        public abstract override ITableSchema GetDataTableSchema(string tableNameIncludingNamespace); 

        /// <summary>
        /// Owner or schema names whose tables are dropped from the name listings, compared
        /// case-insensitively.
        /// </summary>
        protected abstract IEnumerable<string> TableNameSpacesToIgnore { get; }
        /// <summary>
        /// Table names dropped from the name listings, compared case-insensitively; an entry ending
        /// in '*' matches any name that starts with the text before the star.
        /// </summary>
        protected abstract IEnumerable<string> TableNamesToIgnore { get; }
        #endregion

        #region METHODS
        public ADatabaseAdapterOdbc(IBasicFrame bf, IConnectionInformation ci, IQueryFactory queryFactory) : base(bf, ci, queryFactory) 
        {
        }

        /// <summary>
        /// Builds one column schema per column of the extraction DataTable and enriches each one
        /// from the matching row of the provider's COLUMNS collection. primaryKey is filled from
        /// the DataTable's PrimaryKey in key order; a key with no columns yields an empty array,
        /// while a null key leaves primaryKey null.
        /// </summary>
        public override List<IColumnSchema> GetColumnSchemas(string tableNameIncludingNameSpace, out IColumnSchema[] primaryKey)
        {
            primaryKey = null;
            IParticleTableName particleTableName = GetParticleTableName(tableNameIncludingNameSpace);

            string[] restrictions;
            // Restrictions follow the order catalog, schema, table, column; a blank namespace
            // becomes null so the schema is not restricted.
            if (String.IsNullOrWhiteSpace(particleTableName.NamespaceName))
                restrictions = new string[] { null, null, particleTableName.TableName, null };
            else
                restrictions = new string[] { null, particleTableName.NamespaceName, particleTableName.TableName, null };

            // Provider metadata for the table's columns; CreateFromColumnInformationDataTable
            // searches it by column name.
            DataTable columnsSchemaCollection = ReadSchema("COLUMNS", restrictions);

            // The DataTable from this call supplies the column list, the .NET types, null and
            // read-only flags, and the primary key.
            DataTable dataTableSchema = GetDataTableForSchemaExtraction(tableNameIncludingNameSpace);

            // Keyed by column identifier so primary key columns can be matched back to their
            // schemas; Add throws on two columns with an equal identifier.
            Dictionary<IColumnIdentifier, IColumnSchema> columnSchemaDictionary = new Dictionary<IColumnIdentifier, IColumnSchema>();

            foreach (DataColumn column in dataTableSchema.Columns)
            {
                IColumnSchema cs = CreateFromColumnInformationDataTable(column, columnsSchemaCollection);
                columnSchemaDictionary.Add(cs.ColumnIdentifier, cs);
            }

            DataColumn[] primaryKeyDataColumns = dataTableSchema.PrimaryKey;
            if (primaryKeyDataColumns != null)
            {
                primaryKey = new IColumnSchema[primaryKeyDataColumns.Length];
                for (int i = 0; i < primaryKeyDataColumns.Length; i++)
                {
                    // The lookup below succeeds only if this identifier equals the one the column
                    // schema factory produced for the same column; otherwise the indexer throws
                    // KeyNotFoundException.
                    IColumnIdentifier columnIdentifier = Global.Database.Schema.ColumnIdentifierFactory.Create(primaryKeyDataColumns[i].ColumnName, particleTableName.TableName, particleTableName.NamespaceName);
                    primaryKey[i] = columnSchemaDictionary[columnIdentifier];
                }
            }
            // The returned list is a copy of the dictionary's values, so changing it does not
            // affect the primaryKey array or the dictionary.
            return new List<IColumnSchema>(columnSchemaDictionary.Values);
        }


        #region DATATABLE NAMES AND TABLE NAMES
        /// <summary>
        /// Base tables only, filtered through the ignore lists; names come back as "owner.table" or
        /// just "table".
        /// </summary>
        public override IList<string> GetDataTableNames(string nameSpace)
        {
            return GetTableNames(nameSpace, false);
        }

        /// <summary>
        /// Views only, filtered through the same ignore lists as tables.
        /// </summary>
        public override IList<string> GetDataTableViewNames(string nameSpace)
        {
            return GetTableNames(nameSpace, true);
        }

        /// <summary>
        /// Picks the schema collection and restriction array for tables or views, then hands both
        /// to the overload that reads and filters the rows.
        /// </summary>
        private IList<String> GetTableNames(string nameSpace, bool getViews)
        {
            string collectionName = null;
            string[] restrictions = null;

            if (getViews)
            {
                collectionName = "VIEWS";
                // For views a blank namespace leaves the restrictions null, so every view is read;
                // otherwise the array is catalog, schema, table.
                if (!String.IsNullOrWhiteSpace(nameSpace))
                    restrictions = new string[] { null, nameSpace, null };
            }
            else
            {
                collectionName = "TABLES";
                // Tables always get a four-part restriction; the fourth entry "TABLE" keeps out
                // rows of other table types such as views, and a null namespace leaves the schema
                // unrestricted.
                restrictions = new[] { null, nameSpace, null, "TABLE" };
            }

            return GetTableNames(collectionName, restrictions);
        }


        /// <summary>
        /// Reads the collection, drops rows whose owner or table name is on an ignore list, and
        /// joins owner and table into one name.
        /// </summary>
        private IList<String> GetTableNames(string collectionName, string[] restrictions)
        {
            DataTable schema = ReadSchema(collectionName, restrictions);

            // Drivers differ in the owner column's name: "TABLE_SCHEMA" is tried first and the
            // ODBC-style "TABLE_SCHEM" is the fallback; if neither exists, the row indexer throws.
            string tableSchemaColumnNameToUse = "TABLE_SCHEMA";
            if (!schema.Columns.Contains(tableSchemaColumnNameToUse))
                tableSchemaColumnNameToUse = "TABLE_SCHEM";

            List<String> tableNames = new List<String>();
            foreach (DataRow row in schema.Rows)
            {
                // A missing or DBNull owner becomes an empty string, so the comparisons below and
                // the output format always have a string to work with.
                String tableOwner = row[tableSchemaColumnNameToUse] as String;
                if (tableOwner == null) tableOwner = "";

                bool ignoreTable = false;
                // Owner filter runs first; a match skips the table-name checks entirely.
                foreach (string tableNameSpaceToIgnore in TableNameSpacesToIgnore)
                    if(tableOwner.Equals(tableNameSpaceToIgnore, StringComparison.CurrentCultureIgnoreCase))
                    {
                        ignoreTable = true;
                        break;
                    }

                if (!ignoreTable)
                {
                    String tableName = row["TABLE_NAME"] as String;
                    foreach (string tableNameToIgnore in TableNamesToIgnore)
                    {
                        // Trailing-star entries are prefix matches: "MSys*" would drop
                        // "MSysObjects" and "msysFoo", but not "UserMSys".
                        if (tableNameToIgnore.EndsWith("*"))
                        {
                            if (tableName.StartsWith(tableNameToIgnore.Substring(0, tableNameToIgnore.Length - 1), StringComparison.CurrentCultureIgnoreCase))
                            {
                                ignoreTable = true;
                                break;
                            }
                        }
                        else
                        {
                            if (tableName.Equals(tableNameToIgnore, StringComparison.CurrentCultureIgnoreCase))
                            {
                                ignoreTable = true;
                                break;
                            }
                        }
                    }

                    // Example: owner "dbo" with table "Orders" yields "dbo.Orders"; an empty owner
                    // yields just "Orders", with no leading dot.
                    if (!ignoreTable)
                        tableNames.Add(String.Format("{0}{1}{2}", tableOwner, (tableOwner == "" ? "" : "."), tableName));
                }
            }
            return tableNames;
        }
        #endregion

        #region COLUMN SCHEMA
        /// <summary>
        /// Combines the DataColumn's own properties (name, type, nullability, read-only state) with
        /// the description, precision, scale, length, system flag and constraints taken from the
        /// matching COLUMNS row.
        /// </summary>
        private IColumnSchema CreateFromColumnInformationDataTable(DataColumn column, DataTable columnsSchemaCollection)
        {
            string columnName = column.ColumnName;

            // AllowDBNull comes straight from the DataColumn, so true means the column accepts
            // nulls.
            bool isRequiredOrAllowsEmptyValues = column.AllowDBNull;

            Type type = column.DataType;

            bool isReadOnly = false;
            // Auto-increment columns count as read-only as well as columns marked ReadOnly.
            if (column.ReadOnly || column.AutoIncrement)
                isReadOnly = true;

            DataRow columnConstraintsDataRow = null;
            // The first row whose COLUMN_NAME equals the column name, ignoring case, is used; rows
            // without a string name are skipped.
            foreach (DataRow columnConstraintDataRow in columnsSchemaCollection.Rows)
            {
                string cName = GetColumnInformation("COLUMN_NAME", columnConstraintDataRow) as string;
                if (cName != null)
                    if (cName.Equals(column.ColumnName, StringComparison.InvariantCultureIgnoreCase))
                    {
                        columnConstraintsDataRow = columnConstraintDataRow;
                        break;
                    }
            }
            // If no row matched, the null row makes GetColumnSchemaFromColumnSchemaTableRow throw
            // ArgumentException.
            IColumnSchema csa = GetColumnSchemaFromColumnSchemaTableRow(columnConstraintsDataRow);
            // The default value is always DBNull.Value here, whatever the schema row said.
            return Global.Database.Schema.ColumnSchemaFactory.Create(columnName, columnName, type, csa.Description, isRequiredOrAllowsEmptyValues, DBNull.Value, csa.NumericPrecision, csa.ScalePrecision, isReadOnly, csa.CharMaxLength, csa.IsSystemColumn, csa.ColumnConstraints.Cast<GARDETOR.Common.Core.Data.Validation.IValidationRule>().ToList());
        }

        /// <summary>
        /// Turns one provider schema row into a column schema, trying several alternative column
        /// names per property because drivers label the same metadata differently. A conversion
        /// failure keeps that property's default: string type, nulls allowed, -1 for the numbers,
        /// not read-only, not a system column.
        /// </summary>
        public override IColumnSchema GetColumnSchemaFromColumnSchemaTableRow(object columnSchemaTableRow)
        {
            // The parameter is typed object for the interface; anything other than a DataRow,
            // including null, is rejected.
            DataRow columnConstraintsDataRow = columnSchemaTableRow as DataRow;
            if (columnConstraintsDataRow == null)
                throw new ArgumentException("columnSchemaTableRow");

            string[] columnNameColumnInfoIdentifiers = new[] { "COLUMNNAME" };
            
            string columnName = GetColumnInformation(columnNameColumnInfoIdentifiers, columnConstraintsDataRow) as string;

            string[] dataTypeColumnInfoIdentifiers = new[] { "DATATYPE", "DATA_TYPE" };
            // If DATATYPE or DATA_TYPE holds something other than a Type (for example a numeric
            // type code), the cast throws and string is kept; a null value casts without error and
            // gives a null type.
            Type dataType = typeof(string);
            try
            {
                dataType = (Type)GetColumnInformation(dataTypeColumnInfoIdentifiers, columnConstraintsDataRow);
            }
            catch { } //SQLITE


            string[] descriptionColumnInfoIdentifiers = new[] { "DESCRIPTION", "REMARKS" };
            string description = GetColumnInformation(descriptionColumnInfoIdentifiers, columnConstraintsDataRow) as string;

            string[] isRequiredOrAllowsEmptyValuesColumnInfoIdentifiers = new[] { "ALLOWDBNULL" };
            bool isRequiredOrAllowsEmptyValues = true;
            try
            {
                isRequiredOrAllowsEmptyValues = (bool)GetColumnInformation(isRequiredOrAllowsEmptyValuesColumnInfoIdentifiers, columnConstraintsDataRow);
            }
            catch { } //SQLITE

            // Nullable columns get DBNull.Value as their default; non-nullable ones get null.
            object defaultValue = isRequiredOrAllowsEmptyValues ? DBNull.Value : null;

            // Names are tried in order and the first column that exists wins, even if its value is
            // null.
            string[] numericPrecisionColumnInfoIdentifiers = new[] { "PRECISION", "NUMERIC_PRECISION", "COLUMN_SIZE", "NUMERICPRECISION" };
            int numericPrecision = -1;
            try
            {
                // When none of the names exists, GetColumnInformation returns null and
                // Convert.ToInt32 turns that into 0, so -1 survives only when the conversion
                // throws, such as on non-numeric text.
                numericPrecision = Convert.ToInt32(GetColumnInformation(numericPrecisionColumnInfoIdentifiers, columnConstraintsDataRow));
            }
            catch { } //SQLITE

            string[] scalePrecisionColumnInfoIdentifiers = new[] { "SCALE", "NUMERIC_SCALE", "DECIMAL_DIGITS", "NUMERICSCALE" };
            int scalePrecision = -1;
            try
            {
                scalePrecision = Convert.ToInt32(GetColumnInformation(scalePrecisionColumnInfoIdentifiers, columnConstraintsDataRow));
            }
            catch { } //SQLITE


            string[] isReadOnlyColumnInfoIdentifiers = new[] { "ISREADONLY" };
            bool isReadOnly = false;
            try
            {
                isReadOnly = (bool)GetColumnInformation(isReadOnlyColumnInfoIdentifiers, columnConstraintsDataRow);
            }
            catch { } //SQLITE


            // COLUMN_SIZE appears in both this list and the precision list, so on drivers that use
            // it the same value fills precision and maximum length.
            string[] maxLengthColumnInfoIdentifiers = new[] { "COLUMNSIZE", "COLUMN_SIZE", "CHAR_OCTET_LENGTH" };
            int maxLength = -1;
            try
            {
                maxLength = Convert.ToInt32(GetColumnInformation(maxLengthColumnInfoIdentifiers, columnConstraintsDataRow));
            }
            catch { } //SQLITE


            // The auto-increment flag is what becomes the system-column flag.
            string[] isSystemTypeColumnInfoIdentifiers = new[] { "ISAUTOINCREMENT" };
            bool isSystemType = false;
            try
            {
                isSystemType = (bool)GetColumnInformation(isSystemTypeColumnInfoIdentifiers, columnConstraintsDataRow);
            }
            catch { } //SQLITE

            // No constraints are passed (null) for schemas built from a row alone.
            return Global.Database.Schema.ColumnSchemaFactory.Create(columnName, columnName, dataType, description, isRequiredOrAllowsEmptyValues, defaultValue, numericPrecision, scalePrecision, isReadOnly, maxLength, isSystemType, null);
        }

        /// <summary>
        /// Single-name convenience overload of the lookup below.
        /// </summary>
        private object GetColumnInformation(string columnInformationColumnName, DataRow columnInformation)
        {
            return GetColumnInformation(new string[] { columnInformationColumnName }, columnInformation);
        }

        /// <summary>
        /// Returns the value of the first listed column that exists in the row's table; DBNull
        /// becomes null, and when no name matches the result is also null, so callers cannot tell a
        /// missing column from an empty value.
        /// </summary>
        private object GetColumnInformation(string[] possibleColumnInformationColumnNames, DataRow columnInformation)
        {
            foreach (string columnInformationColumnName in possibleColumnInformationColumnNames)
            {
                if (columnInformation.Table.Columns.Contains(columnInformationColumnName))
                {
                    object information = columnInformation[columnInformationColumnName];
                    if (information is DBNull)
                        information = null;

                    return information;
                }
            }
            return null;
        }
        #endregion

        #region COLUMN CONSTRAINTS
        /// <summary>
        /// Reads the provider's FOREIGNKEYS collection and maps each referencing column of the
        /// given table to the column it references. A blank table name returns an empty dictionary
        /// without querying.
        /// </summary>
        public override Dictionary<IColumnIdentifier, IColumnIdentifier> GetForeignKeyColumnIdentifiers(string tableNameIncludingNamespace)
        {
            Dictionary<IColumnIdentifier, IColumnIdentifier> foreignKeyColumnsOfTable = new Dictionary<IColumnIdentifier, IColumnIdentifier>();

            IParticleTableName tableName = GetParticleTableName(tableNameIncludingNamespace);
            if(String.IsNullOrWhiteSpace(tableName.TableName))
                return foreignKeyColumnsOfTable;

            // Same catalog, schema, table, type restriction order as for COLUMNS; a blank
            // namespace is left unrestricted.
            string[] restrictions;
            if (String.IsNullOrWhiteSpace(tableName.NamespaceName))
                restrictions = new string[] {null /*table catalog*/, null /*table schema/namespace*/, tableName.TableName, null /*TableType, eg. view */};
            else
                restrictions = new string[] { null /*table catalog*/, tableName.NamespaceName /*table schema/namespace*/, tableName.TableName, null /*TableType, eg. view */};

            DataTable columnsAndContraintsSchema = ReadSchema("FOREIGNKEYS", restrictions);

            DataRow[] foreignKeyColumnDataRows = columnsAndContraintsSchema.Rows.Cast<DataRow>().ToArray();
            
            foreach (DataRow row in foreignKeyColumnDataRows)
            {
                // The referencing side's table and namespace come from the requested name, not
                // from the row; only its column name is read from the row.
                string foreignKeyTableName = tableName.TableName;
                string foreignKeyTableNamespaceName = tableName.NamespaceName;
                string foreignKeyColumnName = GetColumnInformation("FKEY_FROM_COLUMN", row) as string;

                string foreignKeyReferencedTableName = GetColumnInformation("FKEY_TO_TABLE", row) as string;
                string foreignKeyReferencedTableNamespaceName = GetColumnInformation("FKEY_TO_SCHEMA", row) as string;
                string foreignKeyReferencedColumnName = GetColumnInformation("FKEY_TO_COLUMN", row) as string;

                IColumnIdentifier columnIdentifier = Global.Database.Schema.ColumnIdentifierFactory.Create(foreignKeyColumnName, foreignKeyTableName, foreignKeyTableNamespaceName);
                IColumnIdentifier referencedColumnIdentifier = Global.Database.Schema.ColumnIdentifierFactory.Create(foreignKeyReferencedColumnName, foreignKeyReferencedTableName, foreignKeyReferencedTableNamespaceName);
                // Add throws if the same referencing column appears in two rows of the collection.
                foreignKeyColumnsOfTable.Add(columnIdentifier, referencedColumnIdentifier);
            }

            return foreignKeyColumnsOfTable;
        }

        /// <summary>
        /// Alternative foreign key lookup that goes through the native wrapper instead of schema
        /// collections; a new native connection is opened and closed for every call.
        /// </summary>
        protected Dictionary<IColumnIdentifier, IColumnIdentifier> GetForeignKeyColumnIdentifiersUsingODBCAPI(string tableNameIncludingNamespace)
        {
            IParticleTableName tableName = GetParticleTableName(tableNameIncludingNamespace);

            // Connects with the adapter's own connection string; using disposes the wrapper, and
            // with it the native handles, even when the lookup throws.
            using (ODBCAPI odbcapi = new ODBCAPI(connectionInformation.ConnectionString))
            {
                Dictionary<IColumnIdentifier, IColumnIdentifier> foreignKeyColumnsOfTable = odbcapi.GetForeignKeyColumnIdentifiersOfTable(tableName.TableName, tableName.NamespaceName);
                return foreignKeyColumnsOfTable;
            }
        }
        #endregion
        #endregion
    }
}
