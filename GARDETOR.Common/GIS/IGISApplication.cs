using System;

using GARDETOR.Common.Core;
using GARDETOR.Common.Core.FileSystem;
using GARDETOR.Common.Core.TaskManagement;
using GARDETOR.Common.Database;
using GARDETOR.Common.GIS.ApplicationConfiguration;
using GARDETOR.Common.GIS.Cartography;
using GARDETOR.Common.GIS.Cartography.Project;
using GARDETOR.Common.GIS.Data;
using GARDETOR.Common.GIS.GeoOperation;
using GARDETOR.Common.GIS.Geoprocessing;
using GARDETOR.Common.GIS.Geometry;
using GARDETOR.Common.GIS.Media;
using GARDETOR.Common.GIS.Media.Symbolization;
using GARDETOR.Common.GIS.Report;
using GARDETOR.Common.GIS.SensorSystem;
using GARDETOR.Common.GIS.StakeOut;
using GARDETOR.Common.UI;
using GARDETOR.Common.UI.InformationDisplay;

namespace GARDETOR.Common.GIS
{
    /// <summary>
    /// Interface representing the GIS application.
    /// </summary>
    public interface IGISApplication : IBasic, IBusyIndicating, IDisposable
    {
        #region Properties

        /// <summary>
        /// Gets or sets the caption.
        /// </summary>
        string Caption { get; set; }

        /// <summary>
        /// Gets the configuration of the application.
        /// </summary>
        IConfigurationGISApplication Configuration { get; }

        /// <summary>
        /// Gets the data table view manager factory.
        /// </summary>
        IDataTableViewManagerFactory DataTableViewManagerFactory { get; }

        /// <summary>
        /// Gets the symbol factory.
        /// </summary>
        ISymbolFactory SymbolFactory { get; }

        /// <summary>
        /// Gets the feature sketch manager.
        /// </summary>
        IFeatureSketchManager FeatureSketchManager { get; }

        /// <summary>
        /// Gets the geometry factory.
        /// </summary>
        IGeometryFactory GeometryFactory { get; }

        /// <summary>
        /// Gets the geo operator.
        /// </summary>
        IOperator GeoOperator { get; }

        /// <summary>
        /// Gets the geo operation manager.
        /// </summary>
        IGeoOperationManager GeoOperationManager { get; }

        /// <summary>
        /// Gets the geo processor.
        /// </summary>
        IGeoProcessor GeoProcessor { get; }

        /// <summary>
        /// Gets the GNSS manager.
        /// </summary>
        IGNSSManager GNSS { get; }

        /// <summary>
        /// Gets the image manager.
        /// </summary>
        IImageManager ImageManager { get; }

        /// <summary>
        /// Gets a value indicating whether the application is initialized.
        /// </summary>
        bool IsInitialized { get; }

        /// <summary>
        /// Gets the layout manager.
        /// </summary>
        ILayoutManager LayoutManager { get; }

        /// <summary>
        /// Gets the handle of the main window.
        /// </summary>
        IntPtr MainWindowHandle { get; }

        /// <summary>
        /// Gets or sets the prefix of the main window title.
        /// </summary>
        string MainWindowTitlePrefix { get; set; }

        /// <summary>
        /// Gets the main window title.
        /// </summary>
        string MainWindowTitle { get; }

        /// <summary>
        /// Gets the map document.
        /// </summary>
        IMapDocument MapDocument { get; }

        /// <summary>
        /// Gets the report center.
        /// </summary>
        IGISReportCenter ReportCenter { get; }

        /// <summary>
        /// Gets the map measurement manager.
        /// </summary>
        IMapMeasurementManager MapMeasurementManager { get; }

        /// <summary>
        /// Gets or sets the active map view.
        /// </summary>
        IMapView MapViewActive { get; set; }

        /// <summary>
        /// Gets the layout map view.
        /// </summary>
        IMapView MapViewLayout { get; }

        /// <summary>
        /// Gets the primary map view.
        /// </summary>
        IMapView MapViewPrimary { get; }

        /// <summary>
        /// Gets the stake out map view.
        /// </summary>
        IMapView MapViewStakeOut { get; }

        /// <summary>
        /// Gets the module manager.
        /// </summary>
        IGISModuleManager ModuleManager { get; }

        /// <summary>
        /// Gets the message box.
        /// </summary>
        IMsgBox MessageBox { get; }

        /// <summary>
        /// Gets or sets the project manager.
        /// </summary>
        IProjectManagerGIS ProjectManager { get; set; }

        /// <summary>
        /// Gets the sketch geometry editor.
        /// </summary>
        ISketchGeometryEditor SketchGeometryEditor { get; }

        /// <summary>
        /// Gets the stake out manager.
        /// </summary>
        IStakeOutManager StakeOutManager { get; }

        /// <summary>
        /// Gets the UI manager.
        /// </summary>
        IUIManagerApplication UIManager { get; }

        /// <summary>
        /// Gets the workspace factory.
        /// </summary>
        IWorkspaceFactoryGIS WorkspaceFactory { get; }

        /// <summary>
        /// Gets or sets a value indicating whether the wait cursor is shown.
        /// </summary>
        bool WaitCursor { get; set; }

        #endregion Properties

        #region Methods

        /// <summary>
        /// Executes the specified method in the GUI thread.
        /// </summary>
        object ExecuteMethodInGUIThread(Delegate methodDelegate);

        /// <summary>
        /// Executes the specified raw command string.
        /// </summary>
        int ExecuteRawCommandString(string command);

        /// <summary>
        /// Closes the map document.
        /// </summary>
        void MapDocumentClose();

        /// <summary>
        /// Creates a map document at the specified path.
        /// </summary>
        IMapDocument MapDocumentCreate(IFilePath mapDocumentPath);

        /// <summary>
        /// Opens the map document at the specified path.
        /// </summary>
        IMapDocument MapDocumentOpen(IFilePath mapDocumentPath);

        /// <summary>
        /// Quits the application.
        /// </summary>
        void Quit();

        /// <summary>
        /// Quits the application, optionally prompting to save.
        /// </summary>
        void Quit(bool savePrompt);

        #endregion Methods

        #region Events

        /// <summary>
        /// Raised once the application is initialized. IsInitialized reports the same state.
        /// </summary>
        event GISApplicationInitialized Initialized;

        /// <summary>
        /// Raised with the new configuration.
        /// </summary>
        event GISApplicationConfigurationChanged OnGISApplicationConfigurationChanged;

        event GotFocus OnGotFocus;

        event LostFocus OnLostFocus;

        /// <summary>
        /// Raised before OnMapDocumentClosed, while the document can still be used.
        /// </summary>
        event GISApplicationMapDocumentClosing MapDocumentClosing;

        /// <summary>
        /// Raised once the map document has been closed.
        /// </summary>
        event MapDocumentClosed OnMapDocumentClosed;

        /// <summary>
        /// Raised after a map document has been opened or created.
        /// </summary>
        event MapDocumentOpened OnMapDocumentOpened;

        /// <summary>
        /// Handlers receive untyped event arguments.
        /// </summary>
        event PublicEventReceived OnPublicEventReceived;

        /// <summary>
        /// Raised when MapViewActive changes, with the new active view.
        /// </summary>
        event GISApplicationMapViewActiveChanged MapViewActiveChanged;

        /// <summary>
        /// The title is built from MainWindowTitlePrefix, so changing the prefix can raise this
        /// event.
        /// </summary>
        event GISApplicationMainWindowTitleChanged MainWindowTitleChanged;

        /// <summary>
        /// Raised when the ProjectManager setter replaces the manager.
        /// </summary>
        event GISApplicationProjectManagerChanged ProjectManagerChanged;

        /// <summary>
        /// The event arguments passed with the shutdown are of type
        /// GISApplicationShuttingDownEventArgs.
        /// </summary>
        event GISApplicationShuttingDown ShuttingDown;

        #endregion Events
    }
}
