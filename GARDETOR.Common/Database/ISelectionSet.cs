/*
 * A set of rows from one IDataTable, with single and bulk add and remove, a membership test,
 * clearing and indexed access.
 */
using System.Collections;

namespace GARDETOR.Common.Database
{
    public interface ISelectionSet : IEnumerable
    {
        void Add(IDataRow row);
        void AddRange(IEnumerable rows);
        
        void Clear();
        
        bool Contains(IDataRow row);
        
        int Count { get; }
        
        void Remove(IDataRow row);
        void RemoveRange(IEnumerable rows);
        
        IDataTable Table { get; }
        
        IDataRow this[int index] { get; }
    }
}
