/*
 * A database that is both its own schema and a basic object. It runs meta queries, fetches tables
 * by name, and accepts a table's changes, returning an int.
 */
#region Using Directives

using GARDETOR.Common.Core;
using GARDETOR.Common.Database.MetaQuery;
using GARDETOR.Common.Database.Schema;

#endregion Using Directives

namespace GARDETOR.Common.Database
{
    public interface IDatabase : IDatabaseSchema, IBasic
    {
        #region Methods

        int AcceptTableChanges(IDataTable dataTable);

        IDataTable Execute(IMetaQuery metaQuery);
        int ExecuteNonQuery(IMetaQuery metaQuery);

        IDataTable GetDataTable(string tableName);

        #endregion Methods
    }
}
