/*
 * Tables indexed by position, with lookup by name, optionally narrowed by namespace name.
 */
using System.Collections;

namespace GARDETOR.Common.Database
{
    public interface IDataTableCollection : IEnumerable
    {
        int Count { get; }

        IDataTable this[int index] { get; }

        IDataTable Find(string tableName);
        IDataTable Find(string tableName, string namespaceName);
    }
}
