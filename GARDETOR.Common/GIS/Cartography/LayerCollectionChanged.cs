/*
 * Callback type receiving the layer collection that changed, as sender.
 */
namespace GARDETOR.Common.GIS.Cartography
{
    public delegate void LayerCollectionChanged (ILayerCollection sender);
}
