namespace GARDETOR.Common.GIS.Cartography
{
    /// <summary>
    /// @cond DOC_HIDDEN
    /// </summary>
    public delegate void MapSelectionManagerSelectionChanged();
}
