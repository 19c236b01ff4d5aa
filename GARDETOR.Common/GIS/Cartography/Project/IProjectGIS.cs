/*
 * GIS project: a settable collection of operational layers, a main GIS workspace that can be set,
 * and a read-only list of more workspaces.
 */
using System.Collections.Generic;
using GARDETOR.Common.Core.Data.Project;
using GARDETOR.Common.GIS.CoordinateSystem;
using GARDETOR.Common.GIS.Data;

namespace GARDETOR.Common.GIS.Cartography.Project
{
    public interface IProjectGIS : IProject
    {
        // Properties

        ILayerCollection LayersOperational
        {
            get;
            set;
        }
        IWorkspaceGIS WorkspaceGIS
        {
            get;
            set;
        }
        IList<IWorkspaceGIS> WorkspacesGISAdditional
        {
            get;
        }
    }
}
