/*
 * Rows counted and indexed by long, with lookup by a single key or by an array of key values.
 */
using System.Collections;

namespace GARDETOR.Common.Database
{
    public interface IDataRowCollection : IEnumerable
    {
        long Count { get; }
        
        IDataRow this[long rowIndex] { get; }
        
        IDataRow Find(object key);
        
        IDataRow Find(object[] keys);
    }
}
