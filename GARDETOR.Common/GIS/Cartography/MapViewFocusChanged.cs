/*
 * Callback type receiving the map view and its new focus envelope.
 */
using GARDETOR.Common.GIS.Geometry;

namespace GARDETOR.Common.GIS.Cartography
{
    public delegate void MapViewFocusChanged (IMapView mapView, IEnvelope focus);
}
