/*
 * Offers three geometry-in, geometry-out repairs: a general clean, a split at self-intersections,
 * and the insertion of points at self-intersections.
 */
using GARDETOR.Common.Core;
using GARDETOR.Common.GIS.Geometry;

namespace GARDETOR.Common.GIS.GeoOperation
{
    public interface ICleanOperator
    {
        IGeometry Clean(IGeometry g);
        IGeometry SplitBySelfIntersection(IGeometry g);
        IGeometry InsertSelfIntersectionPoints(IGeometry g);
    }
}
