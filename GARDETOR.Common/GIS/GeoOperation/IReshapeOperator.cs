/*
 * Reshapes a curve, a surface or any geometry along a reshaping curve; the overload chosen at
 * compile time fixes the return type.
 */
using GARDETOR.Common.GIS.Geometry;


namespace GARDETOR.Common.GIS.GeoOperation
{
    public interface IReshapeOperator
    {
        ICurve Reshape(ICurve curve, ICurve reshapingCurve);
        ISurface Reshape(ISurface surface, ICurve reshapingCurve);
        IGeometry Reshape(IGeometry geometry, ICurve reshapingCurve);
    }
}
