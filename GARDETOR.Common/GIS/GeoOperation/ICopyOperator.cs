/*
 * Copies a geometry, the operator form of IGeometry.Copy.
 */
using GARDETOR.Common.Core;
using GARDETOR.Common.GIS.Geometry;

namespace GARDETOR.Common.GIS.GeoOperation
{
    public interface ICopyOperator
    {
        IGeometry Copy(IGeometry geometry);
    }
}
