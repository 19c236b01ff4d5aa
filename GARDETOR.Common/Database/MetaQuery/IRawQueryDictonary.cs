/*
 * Raw query text keyed by database type, with ExistsRawQuery to test for an entry before the
 * indexer is used.
 */
#region Using Directives

using GARDETOR.Common.Database.Data;

#endregion Using Directives

namespace GARDETOR.Common.Database.MetaQuery
{
    public interface IRawQueryDictonary
    {
        string this[WorkspaceTypeDatabase workspaceTypeDatabase] { get; set; }

        bool ExistsRawQuery(WorkspaceTypeDatabase workspaceTypeDatabase);
    }
}
