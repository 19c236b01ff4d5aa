/*
 * Callback type receiving the new project first and the previous project second.
 */
namespace GARDETOR.Common.GIS.Cartography.Project
{
    public delegate void ProjectManagerCurrentProjectChanged (IProjectGIS newProject, IProjectGIS oldProject);
}
