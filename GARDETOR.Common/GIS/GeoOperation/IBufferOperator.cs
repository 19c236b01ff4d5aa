/*
 * Buffers any geometry by a distance. The second overload also sets the cap style, as
 * ICurve.Buffer does for curves.
 */
using GARDETOR.Common.Core;
using GARDETOR.Common.GIS.Geometry;

namespace GARDETOR.Common.GIS.GeoOperation
{
    public interface IBufferOperator
    {
        IGeometry Buffer(IGeometry geometry, double distance);
        IGeometry Buffer(IGeometry geometry, double distance, BufferLineCapStyle bufferStyle);
    }
}
