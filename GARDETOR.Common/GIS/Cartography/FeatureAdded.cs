/*
 * Event signature for a feature added to a layer of a map.
 */
using GARDETOR.Common.GIS.Data;

namespace GARDETOR.Common.GIS.Cartography
{
    public delegate void FeatureAdded(IMap map, IFeatureLayer featureLayer, IFeature feature);
}
