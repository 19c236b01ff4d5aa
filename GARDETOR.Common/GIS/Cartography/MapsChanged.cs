/*
 * Callback type receiving the map document and its current collection of maps.
 */
using GARDETOR.Common.GIS.Cartography;

namespace GARDETOR.Common.GIS.Cartography
{
    public delegate void MapsChanged (IMapDocument mapDocument, IMapCollection maps);
}
