using GARDETOR.Common.GIS.Data;

namespace GARDETOR.Common.GIS.Cartography
{
    /// <summary>
    /// @cond DOC_HIDDEN
    /// </summary>
    public delegate void FeatureGeometryChangedLayer(IFeatureLayer featureLayer, IFeature feature);
}
