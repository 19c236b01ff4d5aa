/*
 * Callback type raised before a layer is drawn, receiving that layer.
 */
namespace GARDETOR.Common.GIS.Cartography
{
    public delegate void BeforeLayerDraw(ILayer layer);
}
