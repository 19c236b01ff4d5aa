// Stand-in for Ptv.XServer.Controls.Map.Layers.Shapes.ArrowDashLine: a dashed map polyline with an arrowhead on each
// segment pointing the way the line runs (a route's direction).
using System;
using System.Windows;
using System.Windows.Media;

namespace Ptv.XServer.Controls.Map.Layers.Shapes
{
    /// <summary>
    /// A dashed polyline in map coordinates with an arrowhead, filled with Fill, in the middle of each segment.
    /// </summary>
    public class ArrowDashLine : MapPolyline
    {
        public ArrowDashLine()
        {
            StrokeDashArray = new DoubleCollection { 2, 2 };
        }

        protected override void AddFigures(StreamGeometryContext context)
        {
            base.AddFigures(context);

            double size = Math.Max(StrokeThickness, 1) * 1.5;
            for (int i = 1; i < Points.Count; i++)
            {
                Point from = ToCanvas(Points[i - 1]);
                Point to = ToCanvas(Points[i]);
                Vector direction = to - from;
                if (direction.Length == 0)
                    continue;

                direction.Normalize();
                Vector side = new Vector(-direction.Y, direction.X);
                Point middle = from + (to - from) / 2;
                Point tip = middle + direction * size;
                context.BeginFigure(tip, true, true);
                context.LineTo(middle - direction * size + side * size, true, true);
                context.LineTo(middle - direction * size - side * size, true, true);
            }
        }
    }
}
