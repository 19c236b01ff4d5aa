/*
 * Callback type receiving the map tool and whether it was activated or deactivated.
 */
namespace GARDETOR.Common.GIS.Cartography
{
    public delegate void MapToolManagerActiveMapToolChanged (IMapTool mapTool, MapToolManagerActiveMapToolChangedReason reason);
}
