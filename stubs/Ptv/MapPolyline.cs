// Stand-in for Ptv.XServer.Controls.Map.Layers.Shapes.MapPolyline: a WPF polyline whose points are map coordinates;
// on a shape layer it is drawn through the map's envelope.
using System.Windows;
using System.Windows.Media;
using System.Windows.Shapes;

namespace Ptv.XServer.Controls.Map.Layers.Shapes
{
    /// <summary>
    /// A polyline in map coordinates.
    /// </summary>
    public class MapPolyline : Shape
    {
        private PointCollection _points = new PointCollection();
        private double _mapStrokeThickness = 1;

        /// <summary>
        /// The points of the line, in map coordinates.
        /// </summary>
        public PointCollection Points
        {
            get { return _points; }
            set
            {
                _points = value ?? new PointCollection();
                InvalidateGeometry();
            }
        }

        /// <summary>
        /// The thickness of the line (the stand-in map has no zoom levels: pixels).
        /// </summary>
        public double MapStrokeThickness
        {
            get { return _mapStrokeThickness; }
            set
            {
                _mapStrokeThickness = value;
                StrokeThickness = value;
            }
        }

        /// <summary>
        /// How much the thickness grows with the map's zoom (kept; the stand-in map has no zoom levels).
        /// </summary>
        public double ScaleFactor { get; set; }

        protected override Geometry DefiningGeometry
        {
            get
            {
                StreamGeometry geometry = new StreamGeometry();
                using (StreamGeometryContext context = geometry.Open())
                {
                    AddFigures(context);
                }
                geometry.Freeze();
                return geometry;
            }
        }

        /// <summary>
        /// The pixel of the point on the layer's canvas (the point itself when the line is on no shape layer).
        /// </summary>
        protected Point ToCanvas(Point point)
        {
            ShapeCanvas canvas = VisualTreeHelper.GetParent(this) as ShapeCanvas;
            return canvas != null ? canvas.MapToCanvas(point) : point;
        }

        /// <summary>
        /// Writes the figures of the line: one open figure through its points.
        /// </summary>
        protected virtual void AddFigures(StreamGeometryContext context)
        {
            if (_points.Count == 0)
                return;

            context.BeginFigure(ToCanvas(_points[0]), false, false);
            for (int i = 1; i < _points.Count; i++)
                context.LineTo(ToCanvas(_points[i]), true, true);
        }

        /// <summary>
        /// Draws the line again (after its points or the map's envelope changed).
        /// </summary>
        internal void InvalidateGeometry()
        {
            InvalidateMeasure();
            InvalidateVisual();
        }
    }
}
