/*
 * Defines a multi-part geometry that is enumerable and lists its parts; Count is a method, not a
 * property.
 */
using System.Collections;

namespace GARDETOR.Common.GIS.Geometry
{
    public interface IGeometryCollection : IGeometry, IEnumerable
    {
        int Count();
        IList Geometries { get; }
    }
}
