/*
 * Gives a row collection that returns GIS rows by one key, by several key values, or by a 64-bit
 * position.
 */
using GARDETOR.Common.Core;
using GARDETOR.Common.Core.Data;
using GARDETOR.Common.Database;
using GARDETOR.Common.GIS.Geometry;

namespace GARDETOR.Common.GIS.Data
{
    public interface IRowCollection : IDataRowCollection
    {
        IRow Find(object key);
        IRow Find(object[] keys);
        IRow this[long rowIndex] { get; }
    }
}
