namespace GARDETOR.Common.GIS
{
    /// <summary>
    /// @cond DOC_HIDDEN
    /// </summary>
    public delegate void GISApplicationMapViewLayoutActiveChanged(IGISApplication sender, bool mapViewLayoutActive);
}
