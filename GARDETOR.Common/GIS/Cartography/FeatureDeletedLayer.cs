/*
 * Event signature for a feature deleted from a layer, without the map.
 */
using GARDETOR.Common.GIS.Data;

namespace GARDETOR.Common.GIS.Cartography
{
    public delegate void FeatureDeletedLayer(IFeatureLayer featureLayer, IFeature feature);
}
