/*
 * Callback type receiving the map that has finished loading.
 */
namespace GARDETOR.Common.GIS.Cartography
{
    public delegate void MapLoaded (IMap map);
}
