/*
 * Callback type receiving the map and the layers that hold its selection.
 */
namespace GARDETOR.Common.GIS.Cartography
{
    public delegate void SelectionChanged (IMap map, ILayerCollection selectionLayers);
}
