using ESRI.ArcGIS.esriSystem;

// Stand-in for ArcObjects (ESRI.ArcGIS.Framework): the application and document interfaces that ArcMap
// hands to an add-in as its hook. The host (stubs/ArcMap) implements them.
namespace ESRI.ArcGIS.Framework
{
    /// <summary>
    /// The running application.
    /// </summary>
    public interface IApplication
    {
        /// <summary>
        /// The open document.
        /// </summary>
        IDocument Document { get; }

        /// <summary>
        /// The loaded extension with the given id, or null when none is loaded under it.
        /// </summary>
        IExtension FindExtensionByCLSID(UID extensionCLSID);
    }

    /// <summary>
    /// A document of the application.
    /// </summary>
    public interface IDocument
    {
    }

    /// <summary>
    /// The manager of the application's dockable windows.
    /// </summary>
    public interface IDockableWindowManager
    {
    }
}
