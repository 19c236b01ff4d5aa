/*
 * Declares the delegate types for application, module manager, map document, focus and pointer
 * events, several of which type the events of IGISApplication and IGISModuleManager. Each returns
 * void, so a handler cannot pass a result back to the code that raises it.
 */
using System.Collections;

using GARDETOR.Common.GIS.ApplicationConfiguration;
using GARDETOR.Common.GIS.Cartography;
using GARDETOR.Common.GIS.Cartography.Project;
using GARDETOR.Common.GIS.Geometry;

namespace GARDETOR.Common.GIS
{
    public delegate void GISApplicationClosed(IGISApplication gisApplication);

    /// <summary>
    /// Handlers receive the application and a configuration of the same type as
    /// IGISApplication.Configuration.
    /// </summary>
    public delegate void GISApplicationConfigurationChanged(IGISApplication gisApplication, IConfigurationGISApplication gisApplicationConfiguration);

    public delegate void GISApplicationInitialized(IGISApplication sender);

    public delegate void GISApplicationMainWindowTitleChanged(IGISApplication gisApplication);

    public delegate void GISApplicationMapDocumentClosing(IGISApplication gisApplication, IMapDocument mapDocument);

    public delegate void GISApplicationMapViewActiveChanged(IGISApplication sender, IMapView activeMapView);

    public delegate void GISApplicationOpened(IGISApplication gisApplication);

    public delegate void GISApplicationProjectManagerChanged(IGISApplication sender, IProjectManagerGIS projectManager);

    public delegate void GISApplicationShuttingDown(IGISApplication sender, GISApplicationShuttingDownEventArgs eventArgs);

    /// <summary>
    /// Passes untyped lists, matching the viewModels and printMapTemplates parameters of
    /// IGISModule.InitializeViewModels.
    /// </summary>
    public delegate void GISModuleManagerGUIInitialized(IList viewModels, IList printMapTemplates);

    public delegate void GISModuleManagerInitialized(IGISApplication gisApplication);

    /// <summary>
    /// GotFocus and LostFocus take no parameters, so handlers get no sender and must capture
    /// whatever they need.
    /// </summary>
    public delegate void GotFocus();

    public delegate void LostFocus();

    public delegate void MapDocumentClosed(IGISApplication gisApplication, IMapDocument mapDocument);

    public delegate void MapDocumentOpened(IGISApplication gisApplication, IMapDocument mapDocument);

    /// <summary>
    /// All seven pointer delegates share one signature: the map, the point and the active map tool.
    /// They are still distinct types, so a delegate of one cannot be assigned to an event of
    /// another without wrapping.
    /// </summary>
    public delegate void PointerClick(IMap map, IPoint point, IMapTool activeMapTool);

    public delegate void PointerDown(IMap map, IPoint point, IMapTool activeMapTool);

    public delegate void PointerMove(IMap map, IPoint point, IMapTool activeMapTool);

    public delegate void PointerMovePressed(IMap map, IPoint point, IMapTool activeMapTool);

    public delegate void PointerRightClick(IMap map, IPoint point, IMapTool activeMapTool);

    public delegate void PointerUp(IMap map, IPoint point, IMapTool activeMapTool);

    public delegate void PointerUpMovePressed(IMap map, IPoint point, IMapTool activeMapTool);

    /// <summary>
    /// The argument is typed as object, so handlers must cast it; this is the type of
    /// IGISApplication.OnPublicEventReceived.
    /// </summary>
    public delegate void PublicEventReceived(object eventArgs);
}
