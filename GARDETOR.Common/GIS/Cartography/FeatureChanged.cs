/*
 * Event signature for a feature changed in a layer of a map.
 */
using GARDETOR.Common.GIS.Data;

namespace GARDETOR.Common.GIS.Cartography
{
    public delegate void FeatureChanged(IMap map, IFeatureLayer featureLayer, IFeature feature);
}
