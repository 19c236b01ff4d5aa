/*
 * Callback type raised while a sketch finishes, with all data carried in one event-args object.
 */
using GARDETOR.Common.GIS.Cartography;

namespace GARDETOR.Common.GIS.Cartography
{
    public delegate void FeatureSketchManagerFeatureSketchFinishing (FeatureSketchFinishingEventArgs eventArgs);
}
