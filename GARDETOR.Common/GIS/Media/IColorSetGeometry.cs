using GARDETOR.Common.Core.Media;

namespace GARDETOR.Common.GIS.Media
{
    /// <summary>
    /// Represents a set of colors used for rendering of a geometry. The color sets is split between point, line and polygon.
    /// </summary>
    public interface IColorSetGeometry
    {
        /// <summary>
        /// Color used for the point.
        /// </summary>
        IColor Point { get; set; }

        /// <summary>
        /// Color used for the outline of a point.
        /// </summary>
        IColor PointOutline { get; set; }

        /// <summary>
        /// Color used for the polyline.
        /// </summary>
        IColor Polyline { get; set; }

        /// <summary>
        /// Color used for the outline of the polyline.
        /// </summary>
        IColor PolylineOutline { get; set; }

        /// <summary>
        /// Color used for the polygon.
        /// </summary>
        IColor Polygon { get; set; }

        /// <summary>
        /// Color used for the outline of the polygon.
        /// </summary>
        IColor PolygonOutline { get; set; }
    }
}
