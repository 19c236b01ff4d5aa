// Stand-in for ArcGIS.Desktop.Mapping.MapView of the ArcGIS Pro SDK: the open map view. It shows one
// map and keeps the extent it was last zoomed or panned to; ZoomTo(layer) zooms to the layer's data.
// The host opens the view and makes it the active one.
using ArcGIS.Core.Geometry;

namespace ArcGIS.Desktop.Mapping
{
    /// <summary>
    /// A view of a map (stand-in).
    /// </summary>
    public class MapView
    {
        #region Fields

        private static volatile MapView _active;
        private volatile Envelope _extent;

        #endregion Fields

        #region Construction

        internal MapView(Map map, Envelope extent)
        {
            Map = map;
            _extent = extent;
        }

        #endregion Construction

        #region Properties

        /// <summary>
        /// The active map view, or null if no map view is open.
        /// </summary>
        public static MapView Active
        {
            get { return _active; }
            internal set { _active = value; }
        }

        /// <summary>
        /// The map shown in the view.
        /// </summary>
        public Map Map { get; }

        /// <summary>
        /// The visible extent of the view.
        /// </summary>
        public Envelope Extent
        {
            get { return _extent; }
            internal set { _extent = value; }
        }

        #endregion Properties

        #region Methods

        /// <summary>
        /// Zooms the view to the extent of the geometry.
        /// </summary>
        public bool ZoomTo(Geometry geometry)
        {
            Extent = geometry.Extent;
            return true;
        }

        /// <summary>
        /// Zooms the view to the extent of the layer's data.
        /// </summary>
        public bool ZoomTo(Layer layer)
        {
            Extent = layer.DataExtent;
            return true;
        }

        #endregion Methods
    }
}
