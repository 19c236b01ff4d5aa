/*
 * Dissolves two geometries into one result, the two-argument form of IGeometry.Dissolve.
 */
using GARDETOR.Common.Core;
using GARDETOR.Common.GIS.Geometry;

namespace GARDETOR.Common.GIS.GeoOperation
{
    public interface IDissolveOperator
    {
        IGeometry Dissolve(IGeometry g1, IGeometry g2);
    }
}
