/*
 * Event signature for a feature added to a layer, without the map.
 */
using GARDETOR.Common.GIS.Data;

namespace GARDETOR.Common.GIS.Cartography
{
    public delegate void FeatureAddedLayer(IFeatureLayer featureLayer, IFeature feature);
}
