// Stand-in for ArcGIS.Desktop.Framework.Contracts.Button of the ArcGIS Pro SDK: the base class of an
// add-in's button. As in Pro, OnClick is protected internal, so the host (this assembly) calls it
// and an add-in overrides it as protected.
namespace ArcGIS.Desktop.Framework.Contracts
{
    /// <summary>
    /// Base class of an add-in button (stand-in).
    /// </summary>
    public abstract class Button
    {
        /// <summary>
        /// Called by the host on the main thread when the user clicks the button.
        /// </summary>
        protected internal virtual void OnClick()
        {
        }
    }
}
