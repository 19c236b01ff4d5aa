/*
 * Callback type receiving the map view whose visible area has changed.
 */
namespace GARDETOR.Common.GIS.Cartography
{
    public delegate void MapViewVisibleAreaChanged (IMapView mapView);
}
