/*
 * Callback type reporting that a sketch's auxiliary data changed, with the sketch itself.
 */
namespace GARDETOR.Common.GIS.Cartography
{
    public delegate void FeatureSketchAuxiliaryDataChanged (IFeatureSketch sender);
}
