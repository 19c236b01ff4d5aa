// Stand-in for ArcGIS.Core.Geometry.Geometry of the ArcGIS Pro SDK: the base of the geometries
// that MapView.ZoomTo takes. A geometry knows its bounding envelope.
namespace ArcGIS.Core.Geometry
{
    /// <summary>
    /// Base class of the geometries (stand-in).
    /// </summary>
    public abstract class Geometry
    {
        /// <summary>
        /// The bounding envelope of the geometry.
        /// </summary>
        public abstract Envelope Extent { get; }
    }
}
