/*
 * Manages the current GIS project. It exposes that project, loads background data asynchronously
 * and reports busy state. Events announce a project change, the unloading of the old project and
 * the loading of the new one.
 */
using GARDETOR.Common.Core;
using GARDETOR.Common.Core.Data;
using GARDETOR.Common.Core.Data.Project;
using GARDETOR.Common.Core.TaskManagement;

namespace GARDETOR.Common.GIS.Cartography.Project
{
    public interface IProjectManagerGIS : IProjectManager, IBusyIndicating
    {
        // Properties

        IProjectGIS CurrentProject
        {
            get;
        }


        // Methods

        void LoadBackgroundDataAsync ();


        // Events

        event ProjectManagerCurrentProjectChanged CurrentProjectChanged;
        /// <summary>
        /// Unloading hands over the project that is leaving, and Loaded hands over the one that has
        /// arrived.
        /// </summary>
        event CurrentProjectUnloading CurrentProjectUnloading;
        event CurrentProjectLoaded CurrentProjectLoaded;
    }
}
