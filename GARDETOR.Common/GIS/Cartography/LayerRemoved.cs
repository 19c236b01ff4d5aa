/*
 * Callback type receiving a layer just removed from a collection.
 */
namespace GARDETOR.Common.GIS.Cartography
{
    public delegate void LayerRemoved (ILayer layer);
}
