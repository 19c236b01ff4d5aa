/*
 * Schema view for SQL Server databases that inherits all of its behaviour from ADatabaseSchema and
 * its adapter.
 */
using GARDETOR.Common.Core.Data;
using GARDETOR.Common.Database.Adapter;

namespace GARDETOR.Common.Database.Schema
{
    internal class DatabaseSchemaMsSqlServer : ADatabaseSchema, IMementoOriginator
    {
        #region Public Constructors

        public DatabaseSchemaMsSqlServer(IDatabaseAdapter databaseAdapter)
            : base(databaseAdapter)
        {
        }

        #endregion Public Constructors
    }
}
