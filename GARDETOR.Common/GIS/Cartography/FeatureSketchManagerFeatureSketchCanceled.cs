/*
 * Callback type receiving a feature sketch that the sketch manager canceled.
 */
using GARDETOR.Common.GIS.Cartography;

namespace GARDETOR.Common.GIS.Cartography
{
    public delegate void FeatureSketchManagerFeatureSketchCanceled (IFeatureSketch featureSketch);
}
