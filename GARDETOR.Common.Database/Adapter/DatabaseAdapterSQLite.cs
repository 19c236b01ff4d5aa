/*
 * Adapts the ODBC base to SQLite. It returns SQLite database and table schema objects and exposes
 * two ignore lists to the base. Both lists start empty, and they are protected fields so that a
 * subclass can fill them in its own constructor. The SpatiaLite adapter does this.
 */
using System.Collections.Generic;

using System.Data.Common;
using System.Data.SQLite;

using GARDETOR.Common.Database;
using GARDETOR.Common.Database.Data;
using GARDETOR.Common.Database.ConnectionInformation;
using GARDETOR.Common.Database.Schema;
using GARDETOR.Common.Database.Query;
using GARDETOR.Common.Database.MetaQuery;
using GARDETOR.Common.Core;

namespace GARDETOR.Common.Database.Adapter
{
    internal class DatabaseAdapterSQLite : ADatabaseAdapterOdbc
    {
        /// <summary>
        /// Stays empty here; SQLite has no namespaces that this adapter excludes.
        /// </summary>
        protected List<string> _tableNameSpacesToIgnore = new List<string>();
        /// <summary>
        /// Empty for plain SQLite; the SpatiaLite constructor appends its metadata table names to
        /// this same list.
        /// </summary>
        protected List<string> _tableNamesToIgnore = new List<string>();

        #region Constructor
        public DatabaseAdapterSQLite(IBasicFrame bf, IConnectionInformation ci, IQueryFactory queryFactory)
            : base(bf, ci, queryFactory)
        {
        }
        #endregion
        public override IDatabaseSchema GetDatabaseSchema()
        {
            return new DatabaseSchemaSQLite(this);
        }

        public override ITableSchema GetDataTableSchema(string tableNameIncludingNameSpace)
        {
            // Splits the full name, then fetches columns and primary key, to build the SQLite
            // table schema from both parts.
            IParticleTableName metaTableName = GetParticleTableName(tableNameIncludingNameSpace);
            IColumnSchema[] primaryKey = null;
            List<IColumnSchema> columnSchemas = GetColumnSchemas(tableNameIncludingNameSpace, out primaryKey);
            return new TableSchemaSQLite(metaTableName.NamespaceName, metaTableName.TableName, columnSchemas, primaryKey, BasicFrame);
        }

        protected override IEnumerable<string> TableNameSpacesToIgnore
        {
            get
            {
                // Returns the live list, so entries added by a subclass are visible to the base.
                return _tableNameSpacesToIgnore;
            }
        }

        protected override IEnumerable<string> TableNamesToIgnore
        {
            get
            {
                // Also the live list, which the SpatiaLite constructor extends.
                return _tableNamesToIgnore;
            }
        }
    }
}
