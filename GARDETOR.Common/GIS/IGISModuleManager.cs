using System.Collections.Generic;

using GARDETOR.Common.Core;

namespace GARDETOR.Common.GIS
{
    /// <summary>
    /// Interface representing the manager of the GIS modules.
    /// </summary>
    public interface IGISModuleManager : IBasic
    {
        #region Properties

        /// <summary>
        /// Gets the GIS modules.
        /// </summary>
        IList<IGISModule> GISModules { get; }

        #endregion Properties

        #region Methods

        /// <summary>
        /// Disposes the module manager.
        /// </summary>
        void Dispose();

        /// <summary>
        /// Initializes the GIS modules.
        /// </summary>
        void InitializeGISModules();

        /// <summary>
        /// Initializes the GUI of the GIS modules.
        /// </summary>
        void InitializeGISModulesGUI();

        #endregion Methods

        #region Events

        /// <summary>
        /// Raised after InitializeGISModules has run.
        /// </summary>
        event GISModuleManagerInitialized Initialized;

        /// <summary>
        /// Raised after InitializeGISModulesGUI with the collected view models and print map
        /// templates.
        /// </summary>
        event GISModuleManagerGUIInitialized GUIInitialized;

        #endregion Events
    }
}
