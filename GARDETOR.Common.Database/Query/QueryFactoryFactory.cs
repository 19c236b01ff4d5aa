/*
 * Maps a WorkspaceTypeDatabase value to a new IQueryFactory for that engine, creating a fresh
 * instance on every call.
 */
using GARDETOR.Common.Database.Data;
using System;
using GARDETOR.Common.Database.MetaQuery;

namespace GARDETOR.Common.Database.Query
{
    public static class QueryFactoryFactory
    {
        /// <summary>
        /// For example, Access returns a new QueryFactoryAccess. Any value outside the five cases,
        /// including an integer cast to the enum, reaches default and throws NotSupportedException.
        /// </summary>
        public static IQueryFactory Create(WorkspaceTypeDatabase workspaceTypeDatabase)
        {
            switch (workspaceTypeDatabase)
            {
                case WorkspaceTypeDatabase.MsSqlServer:
                    return new QueryFactoryMsSqlServer();
                case WorkspaceTypeDatabase.Access:
                    return new QueryFactoryAccess();
                case WorkspaceTypeDatabase.DotNET:
                    return new QueryFactoryDotNET();
                case WorkspaceTypeDatabase.SpatiaLite:
                    return new QueryFactorySpatiaLite();
                case WorkspaceTypeDatabase.SQLite:
                    return new QueryFactorySQLite();
                default:
                    throw new NotSupportedException();
            }
        }
    }
}
