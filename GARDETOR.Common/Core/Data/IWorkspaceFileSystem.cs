/*
 * Workspace backed by a file system; its kind enum has a single member, Undefined.
 */
namespace GARDETOR.Common.Core.Data {
	public interface IWorkspaceFileSystem : IWorkspace {
		WorkspaceTypeFileSystem WorkspaceTypeFileSystem { get; }
	}

	public enum WorkspaceTypeFileSystem {
		Undefined
	}
}
