/*
 * A database system that lists its database names, returns a database or its schema by name, and
 * creates a database from connection information.
 */
#region Using Directives

using GARDETOR.Common.Core;
using GARDETOR.Common.Database.ConnectionInformation;
using GARDETOR.Common.Database.Schema;
using System.Collections.Generic;

#endregion Using Directives

namespace GARDETOR.Common.Database
{
    public interface IDatabaseManagementSystem : IBasic
    {
        #region Properties

        IEnumerable<string> DatabaseNames { get; }

        #endregion Properties

        #region Methods

        IDatabase CreateDatabase(IConnectionInformation connectionInformation);

        IDatabase GetDatabase(string databaseName);

        IDatabaseSchema GetDatabaseSchema(string databaseName);

        #endregion Methods
    }
}
