/*
 * Creates or opens a GIS workspace of a given WorkspaceTypeGIS. The workspace is located either by
 * a file system path or by a property set of connection settings. Only the create overloads take
 * an overwrite flag, and the factory reports busy state.
 */
using GARDETOR.Common.Core;
using GARDETOR.Common.Core.Data;
using GARDETOR.Common.Core.FileSystem;
using GARDETOR.Common.Core.TaskManagement;

namespace GARDETOR.Common.GIS.Data
{
    public interface IWorkspaceFactoryGIS : IBasic, IBusyIndicating
    {
        IWorkspaceGIS Create(WorkspaceTypeGIS workspaceType, IPath path, bool overwrite);
        IWorkspaceGIS Create(WorkspaceTypeGIS workspaceType, IPropertySet connectionProperties, bool overwrite);
        IWorkspaceGIS Open(WorkspaceTypeGIS workspaceType, IPath path);
        IWorkspaceGIS Open(WorkspaceTypeGIS workspaceType, IPropertySet connectionProperties);
    }
}
