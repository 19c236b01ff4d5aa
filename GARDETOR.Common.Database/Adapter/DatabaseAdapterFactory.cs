/*
 * Selects the concrete database adapter for a connection from its WorkspaceTypeDatabase value and
 * hands it a query factory built for that same type. MsSqlServer, Access, DotNET, SpatiaLite and
 * SQLite each map to their own adapter class, and any other value ends in a NotSupportedException.
 */
using System;
using GARDETOR.Common.Database.ConnectionInformation;
using GARDETOR.Common.Database.Query;
using GARDETOR.Common.Core;

namespace GARDETOR.Common.Database.Adapter
{
    internal class DatabaseAdapterFactory : IDatabaseAdapterFactory
    {
        #region IDatabaseAdapterFactory members
        public IDatabaseAdapter Create(IBasicFrame bf, IConnectionInformation ci)
        {
            // Reads ci.WorkspaceTypeDatabase first, so a null ci fails here with a
            // NullReferenceException before the switch is reached.
            IQueryFactory queryFactory = QueryFactoryFactory.Create(ci.WorkspaceTypeDatabase);

            switch (ci.WorkspaceTypeDatabase)
            {
                case Data.WorkspaceTypeDatabase.MsSqlServer:
                    return new DatabaseAdapterMsSqlServer(bf, ci, queryFactory);

                case Data.WorkspaceTypeDatabase.Access:
                    return new DatabaseAdapterAccess(bf, ci, queryFactory);

                case Data.WorkspaceTypeDatabase.DotNET:
                    return new DatabaseAdapterDotNET(bf, ci, queryFactory);

                // SpatiaLite has its own case, so it gets the SpatiaLite subclass and not the
                // plain SQLite adapter it derives from.
                case Data.WorkspaceTypeDatabase.SpatiaLite:
                    return new DatabaseAdapterSpatiaLite(bf, ci, queryFactory);

                case Data.WorkspaceTypeDatabase.SQLite:
                    return new DatabaseAdapterSQLite(bf, ci, queryFactory);
            }
            // Reached for any enum value without a case, because each case above returns.
            throw new NotSupportedException();
        }
        #endregion
    }
}
