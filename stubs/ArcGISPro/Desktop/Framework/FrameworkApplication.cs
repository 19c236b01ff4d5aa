// Stand-in for ArcGIS.Desktop.Framework.FrameworkApplication of the ArcGIS Pro SDK: the registry of
// the loaded add-in modules by their DAML id. The host registers each module it creates; FindModule of
// a module not loaded yet has the host load it.
using System;
using System.Collections.Generic;

using ArcGIS.Desktop.Framework.Contracts;

namespace ArcGIS.Desktop.Framework
{
    /// <summary>
    /// The running application (stand-in): finds the loaded modules.
    /// </summary>
    public static class FrameworkApplication
    {
        #region Fields

        private static readonly Dictionary<string, Module> _modules = new Dictionary<string, Module>();

        #endregion Fields

        #region Properties

        /// <summary>
        /// Set by the host: loads the module of a DAML id and returns it, or null.
        /// </summary>
        internal static Func<string, Module> ModuleLoader { get; set; }

        #endregion Properties

        #region Methods

        /// <summary>
        /// Returns the module registered under the DAML id, or null if there is none.
        /// </summary>
        public static Module FindModule(string id)
        {
            lock (_modules)
            {
                Module module;
                return _modules.TryGetValue(id, out module) ? module : ModuleLoader?.Invoke(id);
            }
        }

        /// <summary>
        /// Registers a module the host has created under its DAML id.
        /// </summary>
        internal static void RegisterModule(string id, Module module)
        {
            lock (_modules)
            {
                _modules[id] = module;
            }
        }

        #endregion Methods
    }
}
