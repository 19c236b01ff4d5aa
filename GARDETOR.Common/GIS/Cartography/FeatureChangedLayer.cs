/*
 * Event signature for a feature changed in a layer, without the map.
 */
using GARDETOR.Common.GIS.Data;

namespace GARDETOR.Common.GIS.Cartography
{
    public delegate void FeatureChangedLayer(IFeatureLayer featureLayer, IFeature feature);
}
