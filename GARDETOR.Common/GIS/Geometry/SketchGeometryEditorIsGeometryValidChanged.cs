namespace GARDETOR.Common.GIS.Geometry
{
    /// <summary>
    /// @cond DOC_HIDDEN
    /// </summary>
    public delegate void SketchGeometryEditorIsGeometryValidChanged();
}
