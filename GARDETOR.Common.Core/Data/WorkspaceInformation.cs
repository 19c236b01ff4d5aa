/*
 * Holds a workspace's name, path, category and description as read-only values, set once in the
 * constructor with no validation.
 */
using GARDETOR.Common.Core.FileSystem;

namespace GARDETOR.Common.Core.Data
{
    public class WorkspaceInformation : IWorkspaceInformation
    {
        public WorkspaceInformation(string name, IPath path, WorkspaceCategory workspaceCategory, string description)
        {
            this.Name = name;
            this.Path = path;
            this.WorkspaceCategory = workspaceCategory;
            this.Description = description;
        }

        public string Description { get; }

        public string Name { get; }

        public IPath Path { get; }

        public WorkspaceCategory WorkspaceCategory { get; }
    }
}
