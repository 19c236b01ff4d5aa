using ESRI.ArcGIS.ArcMapUI;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Framework;

// Stand-in for ArcMap: the application object that ArcMap hands to an add-in as its hook, and its open
// map document, whose focus map is the active view.
namespace ArcMap
{
    /// <summary>
    /// The running ArcMap: an IApplication that is also an IMxApplication.
    /// </summary>
    internal class ArcMapApplication : IApplication, IMxApplication
    {
        public ArcMapApplication(IDocument document)
        {
            Document = document;
        }

        public IDocument Document { get; }

        public IExtension FindExtensionByCLSID(UID extensionCLSID)
        {
            // This host loads no ArcObjects extensions (such as the editor), so there is none to find.
            return null;
        }
    }

    /// <summary>
    /// The open map document.
    /// </summary>
    internal class MxDocument : IDocument, IMxDocument
    {
        public MxDocument(IMap focusMap)
        {
            FocusMap = focusMap;
        }

        public IMap FocusMap { get; }
    }
}
