using System;
using System.Runtime.CompilerServices;

// Stand-in for ArcObjects (ESRI.ArcGIS.Desktop.AddIns): the base classes of an add-in's startup object,
// extension and button, whose protected members ArcMap calls. The Host* members are the door through
// which the stand-in host (stubs/ArcMap) calls them the way ArcMap does.
[assembly: InternalsVisibleTo("ArcMap")]

namespace ESRI.ArcGIS.Desktop.AddIns
{
    /// <summary>
    /// Marks the class whose Initialize the host calls with its hook when it loads the add-in.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class StartupObjectAttribute : Attribute
    {
    }

    /// <summary>
    /// Base of the add-in's startup object.
    /// </summary>
    public abstract class AddInEntryPoint
    {
        /// <summary>
        /// Called with each hook the host hands over (the application).
        /// </summary>
        protected abstract bool Initialize(object hook);

        /// <summary>
        /// Called when the host unloads the add-in.
        /// </summary>
        protected abstract void Shutdown();

        internal bool HostInitialize(object hook)
        {
            return Initialize(hook);
        }

        internal void HostShutdown()
        {
            Shutdown();
        }
    }

    /// <summary>
    /// Base of an add-in extension.
    /// </summary>
    public abstract class Extension
    {
        /// <summary>
        /// Called when the host loads the extension.
        /// </summary>
        protected virtual void OnStartup()
        {
        }

        /// <summary>
        /// Called when the host shuts down.
        /// </summary>
        protected virtual void OnShutdown()
        {
        }

        internal void HostStartup()
        {
            OnStartup();
        }

        internal void HostShutdown()
        {
            OnShutdown();
        }
    }

    /// <summary>
    /// Base of an add-in button.
    /// </summary>
    public abstract class Button
    {
        /// <summary>
        /// Whether the button can be clicked; a button is enabled until its OnUpdate says otherwise.
        /// </summary>
        public bool Enabled { get; set; } = true;

        /// <summary>
        /// Called when the user clicks the (enabled) button.
        /// </summary>
        protected virtual void OnClick()
        {
        }

        /// <summary>
        /// Called by the host before the button is shown or clicked, to update its state (Enabled).
        /// </summary>
        protected virtual void OnUpdate()
        {
        }

        internal void HostClick()
        {
            OnClick();
        }

        internal void HostUpdate()
        {
            OnUpdate();
        }
    }
}
