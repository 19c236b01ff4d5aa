/*
 * Callback type with no arguments, signalling that the manager's list of sketches changed.
 */
namespace GARDETOR.Common.GIS.Cartography
{
    public delegate void FeatureSketchManagerFeatureSketchesChanged ();
}
