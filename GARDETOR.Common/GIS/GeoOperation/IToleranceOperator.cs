/*
 * Returns a tolerance polygon for a point, the operator form of IPoint.GetTolerancePolygon.
 */
using GARDETOR.Common.GIS.Geometry;

namespace GARDETOR.Common.GIS.GeoOperation
{
    public interface IToleranceOperator
    {
        IPolygon GetTolerancePolygon(IPoint p);
    }
}
