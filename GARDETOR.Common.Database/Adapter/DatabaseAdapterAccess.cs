/*
 * Adapts the ODBC base adapter to Microsoft Access databases. Table listings skip Access system
 * tables by exact name, no owner is filtered out, and database and table schemas are built as the
 * Access-specific schema types. Foreign keys are not read, and a helper maps OleDb type codes to
 * .NET types.
 */
using System;
using System.Collections.Generic;
using GARDETOR.Common.Core;
using GARDETOR.Common.Database.ConnectionInformation;
using GARDETOR.Common.Database.MetaQuery;
using GARDETOR.Common.Database.Query;
using GARDETOR.Common.Database.Schema;

namespace GARDETOR.Common.Database.Adapter
{
    /// <summary>
    /// <para>Handles access of an MS Access database via an ODBC connection (via the System.Data.Odbc Namespace)</para>
    /// </summary>
    class DatabaseAdapterAccess : ADatabaseAdapterOdbc
    {
        #region GLOBALS
        /// <summary>
        /// Left empty, so no owner or namespace is ever filtered out of the name listings.
        /// </summary>
        private List<string> _tableNameSpacesToIgnore = new List<string>();

        //These represent MSysX, which are MsOffice tables that store info (MSysName(x for example which stores item that are mapped))
        private List<string> _tableNamesToIgnore = new List<string>()
            {
                "MSysAccessStorage", "MSysAccessXML", "MSysACEs", "MSysComplexColumns", "MSysNameMap", "MSysNavPaneGroupCategories", "MSysNavPaneGroups", "MSysNavPaneGroupToObjects", "MSysNavPaneObjectIDs", "MSysObjects", "MSysQueries", "MSysRelationships", "MSysResources"
            };
        #endregion

        #region METHODS
        /// <summary>
        /// All connection and query handling is inherited from the base adapter unchanged.
        /// </summary>
        public DatabaseAdapterAccess(IBasicFrame bf, IConnectionInformation ci, IQueryFactory queryFactory) : base(bf, ci, queryFactory) { }

        public override IDatabaseSchema GetDatabaseSchema()
        {
            // The schema object receives this adapter and works through it.
            return new DatabaseSchemaAccess(this);
        }

        public override ITableSchema GetDataTableSchema(string tableNameIncludingNameSpace)
        {
            // Splits the name into namespace and table parts for the table schema constructor.
            IParticleTableName particleTableName = GetParticleTableName(tableNameIncludingNameSpace);

            IColumnSchema[] primaryKey = null;
            // primaryKey comes back null or filled in key order, as GetColumnSchemas decides.
            List<IColumnSchema> columnSchemas = GetColumnSchemas(tableNameIncludingNameSpace, out primaryKey);
            return new TableSchemaAccess(particleTableName.NamespaceName, particleTableName.TableName, columnSchemas, primaryKey, BasicFrame);
        }

        /// <summary>
        /// Casts an integer type code to OleDbType and returns the matching .NET type; Currency and
        /// Numeric both become Double, every listed text type becomes String, and any unlisted code
        /// throws NotSupportedException.
        /// </summary>
        private Type MapTypeFromAccessType(System.Int32 dbType)
        {
            switch ((System.Data.OleDb.OleDbType)dbType)
            {
                case System.Data.OleDb.OleDbType.Boolean: return typeof(bool);
                case System.Data.OleDb.OleDbType.UnsignedTinyInt: return typeof(Byte);
                case System.Data.OleDb.OleDbType.SmallInt: return typeof(System.Int16);
                case System.Data.OleDb.OleDbType.Integer: return typeof(System.Int32);
                case System.Data.OleDb.OleDbType.Double: return typeof(System.Double);
                case System.Data.OleDb.OleDbType.Currency:
                case System.Data.OleDb.OleDbType.Numeric: return typeof(System.Double);
                case System.Data.OleDb.OleDbType.Date:
                case System.Data.OleDb.OleDbType.DBTimeStamp: return typeof(System.DateTime);
                case System.Data.OleDb.OleDbType.VarWChar:
                case System.Data.OleDb.OleDbType.WChar:
                case System.Data.OleDb.OleDbType.LongVarWChar:
                case System.Data.OleDb.OleDbType.VarChar:
                case System.Data.OleDb.OleDbType.LongVarChar: return typeof(System.String);
                case System.Data.OleDb.OleDbType.Guid: return typeof(System.Guid);
                case System.Data.OleDb.OleDbType.Binary:
                case System.Data.OleDb.OleDbType.LongVarBinary:
                case System.Data.OleDb.OleDbType.VarBinary: return typeof(byte[]);
            }
            throw new NotSupportedException();
        }

        protected override IEnumerable<string> TableNameSpacesToIgnore { get { return _tableNameSpacesToIgnore; } }
        /// <summary>
        /// None of these entries ends in '*', so each one matches only a table with exactly that
        /// name, ignoring case.
        /// </summary>
        protected override IEnumerable<string> TableNamesToIgnore { get { return _tableNamesToIgnore; } }

        //Foreign keys are not read for MS Access databases.
        public override Dictionary<IColumnIdentifier, IColumnIdentifier> GetForeignKeyColumnIdentifiers(string tableNameIncludingNamespace)
        {
            // A new empty dictionary is returned on every call, so callers can modify it without
            // affecting later results.
            return new Dictionary<IColumnIdentifier, IColumnIdentifier>();
        }
        #endregion
    }
}
