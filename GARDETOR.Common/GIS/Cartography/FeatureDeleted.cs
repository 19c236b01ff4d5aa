/*
 * Event signature for a feature deleted from a layer of a map.
 */
using GARDETOR.Common.GIS.Data;

namespace GARDETOR.Common.GIS.Cartography
{
    public delegate void FeatureDeleted(IMap map, IFeatureLayer featureLayer, IFeature feature);
}
