using ESRI.ArcGIS.Geometry;

// Stand-in for ArcObjects (ESRI.ArcGIS.Carto): the map and its active view. MapClass keeps the extent it
// is given and counts how often it is refreshed (redrawn).
namespace ESRI.ArcGIS.Carto
{
    /// <summary>
    /// A map.
    /// </summary>
    public interface IMap
    {
    }

    /// <summary>
    /// The view that shows a map.
    /// </summary>
    public interface IActiveView
    {
        /// <summary>
        /// The visible extent; setting it does not redraw the view.
        /// </summary>
        IEnvelope Extent { get; set; }

        /// <summary>
        /// Redraws the view.
        /// </summary>
        void Refresh();
    }

    /// <summary>
    /// A map that is its own active view.
    /// </summary>
    public class MapClass : IMap, IActiveView
    {
        public IEnvelope Extent { get; set; }

        /// <summary>
        /// How often Refresh has been called.
        /// </summary>
        public int RefreshCount { get; private set; }

        public void Refresh()
        {
            RefreshCount++;
        }
    }
}
