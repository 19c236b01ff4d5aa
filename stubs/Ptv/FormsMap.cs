// Stand-in for Ptv.XServer.Controls.Map.FormsMap: PTV's WPF map in a WinForms user control. It is a real WinForms
// control that hosts a WPF panel (ElementHost) showing its layers over the envelope set last, and the copyright line.
// The base map comes from an xMap server (XMapUrl, XMapCredentials), which is not here: the stand-in draws no tiles,
// only the layers.
using System.Collections.Specialized;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms.Integration;
using Ptv.XServer.Controls.Map.Layers;
using Ptv.XServer.Controls.Map.Layers.Shapes;

namespace Ptv.XServer.Controls.Map
{
    /// <summary>
    /// A map for WinForms: its layers drawn over the visible envelope.
    /// </summary>
    public class FormsMap : System.Windows.Forms.UserControl
    {
        private readonly ElementHost _host;
        private readonly Grid _mapPanel;
        private readonly TextBlock _copyright;
        private readonly LayerCollection _layers = new LayerCollection();
        private MapRectangle _envelope = new MapRectangle(new[] { new Point(-180, -90), new Point(180, 90) });

        public FormsMap()
        {
            _mapPanel = new Grid { ClipToBounds = true };
            _copyright = new TextBlock
            {
                HorizontalAlignment = HorizontalAlignment.Right,
                VerticalAlignment = VerticalAlignment.Bottom,
                Margin = new Thickness(4),
                FontSize = 10
            };
            _mapPanel.Children.Add(_copyright);
            _host = new ElementHost { Dock = System.Windows.Forms.DockStyle.Fill, Child = _mapPanel };
            Controls.Add(_host);
            _layers.CollectionChanged += OnLayersChanged;
        }

        /// <summary>
        /// The map's layers, the first at the bottom.
        /// </summary>
        public LayerCollection Layers
        {
            get { return _layers; }
        }

        /// <summary>
        /// Address of the xMap server that renders the base map.
        /// </summary>
        public string XMapUrl { get; set; }

        /// <summary>
        /// Credentials for the xMap server.
        /// </summary>
        public string XMapCredentials { get; set; }

        /// <summary>
        /// The copyright line shown at the bottom right of the map.
        /// </summary>
        public string XMapCopyright
        {
            get { return _copyright.Text; }
            set { _copyright.Text = value; }
        }

        /// <summary>
        /// Shows the rectangle: the map is centred on it and scaled so that it just fits.
        /// </summary>
        public void SetEnvelope(MapRectangle rectangle)
        {
            _envelope = rectangle;
            foreach (ILayer layer in _layers)
            {
                ShapeLayer shapeLayer = layer as ShapeLayer;
                if (shapeLayer != null)
                    shapeLayer.Canvas.Envelope = rectangle;
            }
        }

        private void OnLayersChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // The layer canvases stand below the copyright line, in the order of the collection.
            while (_mapPanel.Children.Count > 1)
                _mapPanel.Children.RemoveAt(0);

            int index = 0;
            foreach (ILayer layer in _layers)
            {
                ShapeLayer shapeLayer = layer as ShapeLayer;
                if (shapeLayer == null)
                    continue;

                if (shapeLayer.Canvas.Parent is Panel oldPanel)
                    oldPanel.Children.Remove(shapeLayer.Canvas);

                shapeLayer.Canvas.Envelope = _envelope;
                _mapPanel.Children.Insert(index++, shapeLayer.Canvas);
            }
        }
    }
}
