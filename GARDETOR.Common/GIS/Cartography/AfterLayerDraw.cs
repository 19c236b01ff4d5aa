/*
 * Callback type raised after a layer has been drawn, receiving that layer.
 */
namespace GARDETOR.Common.GIS.Cartography
{
    public delegate void AfterLayerDraw (ILayer layer);
}
