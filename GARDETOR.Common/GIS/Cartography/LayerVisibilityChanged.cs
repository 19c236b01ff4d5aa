/*
 * Callback type receiving the layer whose visibility changed.
 */
namespace GARDETOR.Common.GIS.Cartography
{
    public delegate void LayerVisibilityChanged (ILayer layer);
}
