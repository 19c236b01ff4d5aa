/*
 * Descriptive data of a workspace: name, description, path and category, where Undefined is the
 * zero category.
 */
using GARDETOR.Common.Core.FileSystem;

namespace GARDETOR.Common.Core.Data {
	public interface IWorkspaceInformation {
		string Description { get; }
		string Name { get; }
		IPath Path { get; }
		WorkspaceCategory WorkspaceCategory { get; }
	}

	public enum WorkspaceCategory {
		Undefined,
		DBMS,
		FileSystem,
		GIS
	}
}
