/*
 * Read-only description of a database connection: connection kind, workspace type, provider name,
 * connection string, and a connection object typed as object.
 */
#region Using Directives

using GARDETOR.Common.Database.Data;

#endregion Using Directives

namespace GARDETOR.Common.Database.ConnectionInformation
{
    public interface IConnectionInformation
    {
        #region Properties

        ConnectionType ConnectionType { get; }
        WorkspaceTypeDatabase WorkspaceTypeDatabase { get; }

        string ProviderName { get; }

        string ConnectionString { get; }

        object ConnectionObject { get; }

        #endregion Properties
    }
}
