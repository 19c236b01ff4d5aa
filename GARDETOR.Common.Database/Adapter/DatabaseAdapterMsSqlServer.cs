/*
 * Specializes the ODBC adapter base for SQL Server. It returns SQL Server flavoured database and
 * table schema objects and hands the base its ignore lists through two overridden properties.
 * Those lists hide the sys and INFORMATION_SCHEMA namespaces and no individual table names. The
 * class also contains a private mapping from SQL Server column type names to CLR types.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;

using GARDETOR.Common.Database.Data;
using GARDETOR.Common.Database.ConnectionInformation;
using GARDETOR.Common.Database.Query;
using GARDETOR.Common.Database.Schema;
using GARDETOR.Common.Database.MetaQuery;
using GARDETOR.Common.Core;
using GARDETOR.Common.Database.Adapter;

namespace GARDETOR.Common.Database.Adapter
{
    internal class DatabaseAdapterMsSqlServer : ADatabaseAdapterOdbc
    {
        /// <summary>
        /// Read by the base through TableNameSpacesToIgnore; it names the two built-in SQL Server
        /// schemas.
        /// </summary>
        private List<string> _tableNameSpacesToIgnore = new List<string>()
            { "sys", "INFORMATION_SCHEMA" };

        /// <summary>
        /// Left empty, so no table is excluded by name on SQL Server.
        /// </summary>
        private List<string> _tableNamesToIgnore = new List<string>();

        #region Constructor
        public DatabaseAdapterMsSqlServer(IBasicFrame bf, IConnectionInformation ci, IQueryFactory queryFactory) : base(bf, ci, queryFactory)
        {
            
        }
        #endregion

        public override IDatabaseSchema GetDatabaseSchema()
        {
            return new DatabaseSchemaMsSqlServer(this);
        }

        public override ITableSchema GetDataTableSchema(string tableNameIncludingNameSpace)
        {
            // Splits the full name into namespace and table parts, which the table schema needs as
            // separate arguments.
            IParticleTableName metaTableName = GetParticleTableName(tableNameIncludingNameSpace);
            IColumnSchema[] primaryKey = null;
            // Fills primaryKey through the out parameter, so its initial null above is only a
            // placeholder for the call.
            List<IColumnSchema> columnSchemas = GetColumnSchemas(tableNameIncludingNameSpace, out primaryKey);
            return new TableSchemaMsSqlServer(metaTableName.NamespaceName, metaTableName.TableName, columnSchemas, primaryKey, BasicFrame);
        }

        /// <summary>
        /// Matches on the lowercased type text, so "NVARCHAR(50)" and "nvarchar(50)" give the same
        /// result. Only the exact spellings listed are known: "varchar(100)" or "decimal(18,2)"
        /// find no case and throw. A null dbType fails at ToLower.
        /// </summary>
        private Type MapTypeFromMSSQLType(string dbType)
        {
            switch (dbType.ToLower())
            {
                // Bare "nchar" maps to char, while "nchar(50)" further down maps to string, so the
                // length suffix decides the result.
                case "nchar":
                case "char(1)":
                case "nchar(1)":
                    return typeof(char);

                case "char(50)":
                case "nchar(50)":
                case "varchar":
                case "varchar(50)":
                case "varchar(max)":
                case "nvarchar":
                case "nvarchar(1)":
                case "nvarchar(50)":
                case "nvarchar(max)":
                case "text":
                case "ntext":
                case "xml":
                    return typeof(string);

                case "bit":
                    return typeof(bool);

                case "tinyint":
                    return typeof(Byte);

                case "smallint":
                    return typeof(Int16);

                case "int":
                    return typeof(Int32);

                case "bigint":
                    return typeof(Int64);

                // decimal and money are returned as double along with real and float.
                case "real":
                case "float":
                case "decimal":
                case "money":
                    return typeof(double);

                case "binary":
                case "binary(1)":
                case "binary(50)":
                case "varbinary":
                case "varbinary(1)":
                case "varbinary(50)":
                case "varbinary(max)":
                case "image":
                case "filestream":
                    return typeof(Byte[]);

                case "date":
                case "datetime":
                case "datetime2":
                    /* ODBC doesn't consider a new DbType for DateTime2, therefore it is converted to DateTime!
                     * Characteristics:
                        - Starting Microsoft SQL Server 2008
                        - Same date range as DATETIME
                        - Precision may be from 0 to 7 digits (100ns)
                        - Storage size 6, 7 or 8 bytes depending on Precision
                    */
                    return typeof(System.DateTime);

                case "datetimeoffset":
                    return typeof(DateTimeOffset);
                case "uniqueidentifier":
                    return typeof(Guid);
                case "sql_variant": // MS Sql server: can hold value of other data types
                    return typeof(object);
                // Mapped to DateTime like the date types above.
                case "timestamp": // MSSQL 2005: special timestamp type. NOT datetime type, but timestamp :)
                    return typeof(System.DateTime);
            }

            // unknown datatype -> PROBLEM
            throw new NotImplementedException();
        }

        /// <summary>
        /// Hands the SQL Server namespace exclusions to the base class.
        /// </summary>
        protected override IEnumerable<string> TableNameSpacesToIgnore
        {
            get
            {
                return _tableNameSpacesToIgnore;
            }
        }

        /// <summary>
        /// Returns the always-empty name list.
        /// </summary>
        protected override IEnumerable<string> TableNamesToIgnore
        {
            get
            {
                return _tableNamesToIgnore;
            }
        }
    }
}
