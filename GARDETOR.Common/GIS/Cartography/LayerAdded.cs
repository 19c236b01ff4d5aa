/*
 * Callback type receiving a layer just added to a collection.
 */
namespace GARDETOR.Common.GIS.Cartography
{
    public delegate void LayerAdded (ILayer layer);
}
