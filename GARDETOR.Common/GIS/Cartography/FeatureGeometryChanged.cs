using GARDETOR.Common.GIS.Data;

namespace GARDETOR.Common.GIS.Cartography
{
    /// <summary>
    /// @cond DOC_HIDDEN
    /// </summary>
    public delegate void FeatureGeometryChanged(IMap map, IFeatureLayer featureLayer, IFeature feature);
}
