/*
 * Schema view for Access databases that takes all of its behaviour from ADatabaseSchema, answering
 * each query through the given adapter.
 */
using GARDETOR.Common.Database.Adapter;
using GARDETOR.Common.Database.Schema;

namespace GARDETOR.Common.Database.Schema
{
    internal class DatabaseSchemaAccess : ADatabaseSchema, GARDETOR.Common.Core.Data.IMementoOriginator
    {
        #region Public Constructors

        public DatabaseSchemaAccess(IDatabaseAdapter databaseAdapter)
            : base(databaseAdapter)
        {
        }

        #endregion Public Constructors
    }
}
