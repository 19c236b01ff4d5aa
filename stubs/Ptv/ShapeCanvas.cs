// Stand-in for Ptv.XServer.Controls.Map.Layers.Shapes.ShapeCanvas: the WPF panel of a shape layer. It places each
// element at its map location (attached property Location), centred there, and lets map polylines draw over the whole
// panel in map coordinates.
using System;
using System.Windows;
using System.Windows.Controls;

namespace Ptv.XServer.Controls.Map.Layers.Shapes
{
    /// <summary>
    /// The panel of a shape layer: map coordinates to pixels for the envelope the map shows.
    /// </summary>
    public class ShapeCanvas : Panel
    {
        /// <summary>
        /// The map location (x to the east, y to the north) at which an element is centred.
        /// </summary>
        public static readonly DependencyProperty LocationProperty = DependencyProperty.RegisterAttached(
            "Location", typeof(Point), typeof(ShapeCanvas),
            new FrameworkPropertyMetadata(new Point(), FrameworkPropertyMetadataOptions.AffectsParentArrange));

        /// <summary>
        /// How much an element grows with the map's zoom (0: a fixed size in pixels). The stand-in map has no zoom
        /// levels, so elements keep their own size.
        /// </summary>
        public static readonly DependencyProperty ScaleFactorProperty = DependencyProperty.RegisterAttached(
            "ScaleFactor", typeof(double), typeof(ShapeCanvas), new FrameworkPropertyMetadata(0d));

        private MapRectangle _envelope;
        private Size _arrangedSize;

        public static void SetLocation(UIElement element, Point location)
        {
            element.SetValue(LocationProperty, location);
        }

        public static void SetScaleFactor(UIElement element, double scaleFactor)
        {
            element.SetValue(ScaleFactorProperty, scaleFactor);
        }

        /// <summary>
        /// The envelope the map shows; setting it places the elements again.
        /// </summary>
        internal MapRectangle Envelope
        {
            get { return _envelope; }
            set
            {
                _envelope = value;
                foreach (UIElement child in Children)
                {
                    if (child is MapPolyline polyline)
                        polyline.InvalidateGeometry();
                }
                InvalidateArrange();
            }
        }

        /// <summary>
        /// The pixel of the panel at the map point: the envelope centred in the panel and scaled to just fit, the same
        /// scale on both axes, north up. A point envelope is shown at one pixel per thousandth of a map unit.
        /// </summary>
        internal Point MapToCanvas(Point point)
        {
            if (_envelope == null)
                return point;

            double width = _envelope.East - _envelope.West;
            double height = _envelope.North - _envelope.South;
            double scale;
            if (width <= 0 && height <= 0)
                scale = 1000;
            else if (width <= 0)
                scale = _arrangedSize.Height / height;
            else if (height <= 0)
                scale = _arrangedSize.Width / width;
            else
                scale = Math.Min(_arrangedSize.Width / width, _arrangedSize.Height / height);

            double centreX = (_envelope.West + _envelope.East) / 2;
            double centreY = (_envelope.South + _envelope.North) / 2;
            return new Point(_arrangedSize.Width / 2 + (point.X - centreX) * scale, _arrangedSize.Height / 2 - (point.Y - centreY) * scale);
        }

        protected override Size MeasureOverride(Size availableSize)
        {
            foreach (UIElement child in Children)
                child.Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));

            return new Size(double.IsInfinity(availableSize.Width) ? 0 : availableSize.Width,
                double.IsInfinity(availableSize.Height) ? 0 : availableSize.Height);
        }

        protected override Size ArrangeOverride(Size finalSize)
        {
            _arrangedSize = finalSize;
            foreach (UIElement child in Children)
            {
                if (child is MapPolyline polyline)
                {
                    polyline.InvalidateGeometry();
                    child.Arrange(new Rect(finalSize));
                    continue;
                }

                Point pixel = MapToCanvas((Point)child.GetValue(LocationProperty));
                Size size = child.DesiredSize;
                child.Arrange(new Rect(new Point(pixel.X - size.Width / 2, pixel.Y - size.Height / 2), size));
            }
            return finalSize;
        }
    }
}
