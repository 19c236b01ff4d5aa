/*
 * SpatiaLite schema view that behaves exactly like the SQLite one, which itself adds nothing to
 * ADatabaseSchema.
 */
using GARDETOR.Common.Database.Adapter;

namespace GARDETOR.Common.Database.Schema
{
    internal class DatabaseSchemaSpatiaLite : DatabaseSchemaSQLite
    {
        #region Public Constructors

        public DatabaseSchemaSpatiaLite(IDatabaseAdapter databaseAdapter)
            : base(databaseAdapter)
        {
        }

        #endregion Public Constructors
    }
}
