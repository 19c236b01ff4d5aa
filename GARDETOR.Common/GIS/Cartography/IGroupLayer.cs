/*
 * A layer that contains other layers, seen either as direct sub-layers or as one flattened
 * collection.
 */
namespace GARDETOR.Common.GIS.Cartography
{
    public interface IGroupLayer : ILayer
    {
        // Properties

        ILayerCollection SubLayers
        {
            get;
        }
        ILayerCollection SubLayersFlat
        {
            get;
        }
    }
}
