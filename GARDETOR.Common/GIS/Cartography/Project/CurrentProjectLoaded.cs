/*
 * Callback type receiving the GIS project that has just been loaded.
 */
namespace GARDETOR.Common.GIS.Cartography.Project
{
    public delegate void CurrentProjectLoaded (IProjectGIS project);
}
