// Stand-in for Ptv.XServer.Controls.Map.Symbols.Cube: a map symbol, a cube of the given colour seen from above at an
// angle, drawn to the control's size.
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Ptv.XServer.Controls.Map.Symbols
{
    /// <summary>
    /// A cube symbol of the colour Color.
    /// </summary>
    public class Cube : Control
    {
        /// <summary>
        /// The colour of the cube.
        /// </summary>
        public static readonly DependencyProperty ColorProperty = DependencyProperty.Register(
            "Color", typeof(Color), typeof(Cube), new FrameworkPropertyMetadata(Colors.Red, FrameworkPropertyMetadataOptions.AffectsRender));

        public Color Color
        {
            get { return (Color)GetValue(ColorProperty); }
            set { SetValue(ColorProperty, value); }
        }

        protected override Size MeasureOverride(Size constraint)
        {
            return new Size(double.IsNaN(Width) ? 0 : Width, double.IsNaN(Height) ? 0 : Height);
        }

        protected override void OnRender(DrawingContext drawingContext)
        {
            double width = ActualWidth;
            double height = ActualHeight;
            double depth = width / 4;
            Pen pen = new Pen(Brushes.Black, 1);

            // The front face, then the top and the right side in lighter and darker shades.
            drawingContext.DrawRectangle(new SolidColorBrush(Color), pen, new Rect(0, depth, width - depth, height - depth));
            drawingContext.DrawGeometry(new SolidColorBrush(Shade(Color, 1.4)), pen, Face(new Point(0, depth), new Point(depth, 0), new Point(width, 0), new Point(width - depth, depth)));
            drawingContext.DrawGeometry(new SolidColorBrush(Shade(Color, 0.6)), pen, Face(new Point(width - depth, depth), new Point(width, 0), new Point(width, height - depth), new Point(width - depth, height)));
        }

        private static Geometry Face(Point a, Point b, Point c, Point d)
        {
            StreamGeometry geometry = new StreamGeometry();
            using (StreamGeometryContext context = geometry.Open())
            {
                context.BeginFigure(a, true, true);
                context.LineTo(b, true, false);
                context.LineTo(c, true, false);
                context.LineTo(d, true, false);
            }
            geometry.Freeze();
            return geometry;
        }

        private static Color Shade(Color color, double factor)
        {
            return Color.FromArgb(color.A, Scale(color.R, factor), Scale(color.G, factor), Scale(color.B, factor));
        }

        private static byte Scale(byte value, double factor)
        {
            double scaled = value * factor;
            return (byte)(scaled > 255 ? 255 : scaled);
        }
    }
}
