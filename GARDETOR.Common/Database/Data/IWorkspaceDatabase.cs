/*
 * A database workspace that reports its database type and creates a new IDataTable from a given
 * ITableSchema.
 */
#region Using Directives

using GARDETOR.Common.Core.Data;
using GARDETOR.Common.Database.Schema;

#endregion Using Directives

namespace GARDETOR.Common.Database.Data
{
    public interface IWorkspaceDatabase : IWorkspace, IWorkspaceInformation
    {
        #region Properties

        WorkspaceTypeDatabase WorkspaceTypeDatabase { get; }

        #endregion Properties

        #region Methods

        IDataTable CreateTable(ITableSchema tableSchema);

        #endregion Methods
    }
}
