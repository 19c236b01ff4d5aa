// Stand-in for Ptv.XServer.Controls.Map.Layers.Shapes.ShapeLayer: a layer of WPF elements placed in map coordinates
// (markers at ShapeCanvas locations, map polylines).
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Windows;

namespace Ptv.XServer.Controls.Map.Layers.Shapes
{
    /// <summary>
    /// A layer of shapes: each element of Shapes is drawn on the layer's canvas.
    /// </summary>
    public class ShapeLayer : ILayer
    {
        private readonly ObservableCollection<FrameworkElement> _shapes = new ObservableCollection<FrameworkElement>();

        /// <summary>
        /// An empty layer (the name is not kept).
        /// </summary>
        public ShapeLayer(string name)
        {
            Canvas = new ShapeCanvas();
            _shapes.CollectionChanged += OnShapesChanged;
        }

        /// <summary>
        /// The shapes of the layer, drawn in their order.
        /// </summary>
        public ObservableCollection<FrameworkElement> Shapes
        {
            get { return _shapes; }
        }

        /// <summary>
        /// The canvas that shows the shapes on the map.
        /// </summary>
        internal ShapeCanvas Canvas { get; private set; }

        private void OnShapesChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            Canvas.Children.Clear();
            foreach (FrameworkElement shape in _shapes)
                Canvas.Children.Add(shape);
        }
    }
}
