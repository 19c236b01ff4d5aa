namespace GARDETOR.Common.GIS.Cartography
{
    /// <summary>
    /// @cond DOC_HIDDEN
    /// </summary>
    public delegate void FeatureSketchIsValidChanged(IFeatureSketch sender);
}
