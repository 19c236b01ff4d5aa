/*
 * Callback type receiving the map view and its new scale value.
 */
using System;

namespace GARDETOR.Common.GIS.Cartography
{
    public delegate void MapViewScaleChanged (IMapView mapView, Double scale);
}
