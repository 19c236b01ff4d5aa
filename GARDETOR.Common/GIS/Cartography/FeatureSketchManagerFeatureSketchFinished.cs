/*
 * Callback type receiving the finished sketch together with the feature that results from it.
 */
using GARDETOR.Common.GIS.Cartography;
using GARDETOR.Common.GIS.Data;

namespace GARDETOR.Common.GIS.Cartography
{
    public delegate void FeatureSketchManagerFeatureSketchFinished (IFeatureSketch featureSketch, IFeature feature);
}
