using ESRI.ArcGIS.Carto;

// Stand-in for ArcObjects (ESRI.ArcGIS.ArcMapUI): the ArcMap application and map document interfaces.
// The host (stubs/ArcMap) implements them.
namespace ESRI.ArcGIS.ArcMapUI
{
    /// <summary>
    /// Marks the application as ArcMap.
    /// </summary>
    public interface IMxApplication
    {
    }

    /// <summary>
    /// The ArcMap document.
    /// </summary>
    public interface IMxDocument
    {
        /// <summary>
        /// The map that has the focus; it is also its active view (IActiveView).
        /// </summary>
        IMap FocusMap { get; }
    }

    /// <summary>
    /// The events of a document.
    /// </summary>
    public interface IDocumentEvents_Event
    {
    }
}
