/*
 * Callback type receiving the GIS project that is about to be unloaded.
 */
namespace GARDETOR.Common.GIS.Cartography.Project
{
    public delegate void CurrentProjectUnloading (IProjectGIS project);
}
