/*
 * Manages the current project and the lists of project and template names. It reports when it is
 * busy and raises events as the current project changes, loads and unloads, and as the name list
 * changes.
 */
using System.Collections.Generic;
using System.Runtime.ConstrainedExecution;
using GARDETOR.Common.Core.TaskManagement;

namespace GARDETOR.Common.Core.Data.Project {
	public interface IProjectManager : IBusyIndicating {
		IProjectManagerConfiguration Configuration { get; }
		IProject CurrentProject { get; }
		bool CanSelectProjectTemplates { get; }
		System.Collections.IList ProjectTemplateNames { get; }
		System.Collections.IList ProjectNames { get; }
		/// <summary>
		/// Returns whether recovery is needed and passes back the name of the project to recover
		/// through the out parameter; RecoverProject itself takes no name.
		/// </summary>
		bool ProjectRecoveryNecessary(out string recoverProjectName);
		void RecoverProject();
		/// <summary>
		/// Dispose is declared directly and the interface does not derive from IDisposable, so a
		/// using statement cannot take an IProjectManager.
		/// </summary>
		void Dispose();
		void UnloadCurrentProject();
		event ProjectManagerCurrentProjectChanged CurrentProjectChanged;
		event CurrentProjectLoaded CurrentProjectLoaded;
		event CurrentProjectUnloading CurrentProjectUnloading;		
		event ProjectManagerProjectNamesChanged ProjectNamesChanged;
	}

	public delegate void ProjectManagerCurrentProjectChanged(IProject newProject, IProject oldProject);
	public delegate void ProjectManagerProjectNamesChanged(System.Collections.IList projectNames);

	public delegate void CurrentProjectLoaded(IProject project);
	public delegate void CurrentProjectUnloading(IProject project);
}
