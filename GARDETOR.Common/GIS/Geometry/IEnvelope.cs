/*
 * Describes a read-only bounding box with its spatial reference, edges, size, center, area and
 * perimeter, and operations that return new envelopes or a polygon.
 */
using GARDETOR.Common.GIS.CoordinateSystem;

namespace GARDETOR.Common.GIS.Geometry
{
    public interface IEnvelope
    {
        bool IsEmpty { get; }
        ISpatialReference SpatialReference { get; }
        double Area { get; }
        double Bottom { get; }
        IPoint Center { get; }
        double Height { get; }
        double Left { get; }
        double Perimeter { get; }
        double Right { get; }
        double Top { get; }
        double Width { get; }
        IEnvelope Scale(double factor);
        IEnvelope Union(IEnvelope envelope);
        /// <summary>
        /// Leads back to geometry, as IGeometryFactory.CreatePolygon(IEnvelope) does in the other
        /// direction.
        /// </summary>
        IPolygon ToPolygon();
    }
}
