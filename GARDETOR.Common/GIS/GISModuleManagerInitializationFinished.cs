namespace GARDETOR.Common.GIS
{
    /// <summary>
    /// @cond DOC_HIDDEN
    /// </summary>
    public delegate void GISModuleManagerInitializationFinished(IGISApplication gisApplication);
}
