// Stand-in for ArcGIS.Desktop.Framework.Contracts.Module of the ArcGIS Pro SDK: the base class of an
// add-in's module. As in Pro, Initialize and CanUnload are protected internal, so the host (this
// assembly) calls them and an add-in overrides them as protected.
namespace ArcGIS.Desktop.Framework.Contracts
{
    /// <summary>
    /// Base class of an add-in module (stand-in).
    /// </summary>
    public abstract class Module
    {
        /// <summary>
        /// Called by the host once after the module is created.
        /// </summary>
        /// <returns>true, if the module initialized.</returns>
        protected internal virtual bool Initialize()
        {
            return true;
        }

        /// <summary>
        /// Called by the host when ArcGIS Pro closes.
        /// </summary>
        /// <returns>false, to keep ArcGIS Pro open.</returns>
        protected internal virtual bool CanUnload()
        {
            return true;
        }
    }
}
