/*
 * Callback type reporting a sketch manager state change, passing the manager as sender.
 */
namespace GARDETOR.Common.GIS.Cartography
{
    public delegate void FeatureSketchManagerStateChanged (IFeatureSketchManager sender);
}
