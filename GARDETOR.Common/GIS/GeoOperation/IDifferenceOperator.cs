/*
 * Takes the difference of two geometries in the operator form of IGeometry.Difference; the
 * argument order decides which geometry is subtracted.
 */
using GARDETOR.Common.Core;
using GARDETOR.Common.GIS.Geometry;

namespace GARDETOR.Common.GIS.GeoOperation
{
    public interface IDifferenceOperator
    {
        IGeometry Difference(IGeometry geometry1, IGeometry geometry2);
    }
}
