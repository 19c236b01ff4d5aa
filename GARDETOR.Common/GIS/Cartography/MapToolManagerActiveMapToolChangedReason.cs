/*
 * Says whether an active-tool change activated or deactivated the tool.
 */
namespace GARDETOR.Common.GIS.Cartography
{
    public enum MapToolManagerActiveMapToolChangedReason
    {
        Activated,
        Deactivated
    }
}
