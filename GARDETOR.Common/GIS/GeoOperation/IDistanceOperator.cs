/*
 * Measures the distance between two geometries, the two-argument form of IGeometry.Distance.
 */
using GARDETOR.Common.Core;
using GARDETOR.Common.GIS.Geometry;

namespace GARDETOR.Common.GIS.GeoOperation
{
    public interface IDistanceOperator
    {
        double Distance(IGeometry geometry1, IGeometry geometry2);
    }
}
