/*
 * Collects every hook object ArcGIS passes to add-in entry points, so that GetHook<T> can hand
 * them out to other code. The first instance to initialize becomes the shared manager. Later
 * instances add their hooks to that manager's list, skipping duplicates, and Initialize returns
 * true only for the first.
 */
namespace GARDETOR.KomVish_ArcMap_AddIn.Internal
{
    using System;

    [ESRI.ArcGIS.Desktop.AddIns.StartupObject, global::System.Diagnostics.DebuggerNonUserCode]
    public sealed class AddInStartupObject : ESRI.ArcGIS.Desktop.AddIns.AddInEntryPoint
    {
        #region Private Members
 
        /// <summary>
        /// The first initialized instance; every hook lookup goes through its list.
        /// </summary>
        private static AddInStartupObject _sAddInHostManager;
        private global::System.Collections.Generic.List<object> m_addinHooks;

        #endregion
        #region General Methods

        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        public AddInStartupObject() { }

        [global::System.Diagnostics.DebuggerNonUserCode, global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        protected override bool Initialize(object hook)
        {
            bool firstTime = _sAddInHostManager == null;
            if (firstTime)
            {
                _sAddInHostManager = this;
                m_addinHooks = new global::System.Collections.Generic.List<object>();
                // The return value is true only on this first call; later instances return false.
                m_addinHooks.Add(hook);
                return firstTime;
            }
            else
            {
                // Hooks from later instances go into the manager's list, not their own, and a hook
                // already in the list is not added again.
                if (!_sAddInHostManager.m_addinHooks.Contains(hook))
                    _sAddInHostManager.m_addinHooks.Add(hook);
            }
            return firstTime;
        }

        [global::System.Diagnostics.DebuggerNonUserCode, global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        protected override void Shutdown()
        {
            // Shutdown on any instance clears the shared manager, after which GetHook returns null
            // until some instance initializes again.
            _sAddInHostManager = null;
            m_addinHooks = null;
        }

        #endregion

        #region Private Class Methods

        [global::System.Diagnostics.DebuggerNonUserCode, global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        internal static T GetHook<T>() where T : class
        {
            if (_sAddInHostManager != null)
            {
                // Returns the first hook of type T in the order the hooks were added, or null when
                // none matches or no manager exists.
                foreach (object o in _sAddInHostManager.m_addinHooks)
                    if (o is T) return (o as T);
            }
            return null;
        }

        public static AddInStartupObject GetThis()
        {
            return _sAddInHostManager;
        }

        #endregion

    }

}
