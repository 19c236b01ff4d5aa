/*
 * Schema view for SQLite databases that adds nothing to ADatabaseSchema beyond taking the adapter.
 */
using GARDETOR.Common.Database.Adapter;

namespace GARDETOR.Common.Database.Schema
{
    internal class DatabaseSchemaSQLite : ADatabaseSchema, GARDETOR.Common.Core.Data.IMementoOriginator
    {
        #region Public Constructors

        public DatabaseSchemaSQLite(IDatabaseAdapter databaseAdapter)
            : base(databaseAdapter)
        {
        }

        #endregion Public Constructors
    }
}
