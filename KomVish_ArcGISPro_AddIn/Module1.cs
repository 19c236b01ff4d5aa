/*
 * ArcGIS Pro module that starts the shared add-in on load and reacts to two kinds of incoming HTTP
 * requests. The server handler answers 200 OK at once and passes each request to a new thread.
 * There, AnalyseRequest routes /geoapi/ to a map zoom and /selection/ to loading a shapefile. A
 * selection first removes the previous layer and deletes its temporary copy. It then copies the
 * named file's sibling files into a fresh folder under the system temp path and adds the copied
 * .shp as a layer. Map work runs through QueuedTask, and CanUnload removes the layer and shuts the
 * server down.
 */
using ArcGIS.Core.Geometry;
using ArcGIS.Desktop.Framework;
using ArcGIS.Desktop.Framework.Contracts;
using ArcGIS.Desktop.Framework.Threading.Tasks;
using ArcGIS.Desktop.Mapping;
using GARDETOR.Common.Core;
using GARDETOR.Common.Core.Conversion;
using GARDETOR.Common.Core.FileSystem;
using GARDETOR.Common.Networking.Http;
using GARDETOR.Global;
using System;
using System.Collections.Generic;
using Map = ArcGIS.Desktop.Mapping.Map;

#pragma warning disable IDE1006 // Benennungsstile

namespace KomVish_ArcGISPro_AddIn
{
    /// <summary>
    /// Add-In module for ArcGIS Pro.
    /// </summary>
    internal class Module1 : Module
    {
        #region Variables

        /// <summary>
        /// Cache filled by the Current getter on first access.
        /// </summary>
        private static Module1 _this = null;

        /// <summary>
        /// The map embedded in the map view.
        /// </summary>
        private Map map = MapView.Active?.Map;

        /// <summary>
        /// Active map view.
        /// </summary>
        private MapView mapView = MapView.Active;

        /// <summary>
        /// Built lazily by TempDirectoryBase; do not read this field directly.
        /// </summary>
        private IDirectoryPath _tempDirectoryBase;

        /// <summary>
        /// Static, so it is shared across instances. HandleSelectRequest sets it and
        /// UnloadAndDeleteShapeFile clears it.
        /// </summary>
        private static IFilePath _shapefileFilePath;
        private FeatureLayer _featureLayerShapefile;

        #endregion Variables

        #region Construction

        public Module1()
        {

        }

        #endregion Construction

        #region Methods

        #region Overridden

        /// <summary>
        /// Initialize module.
        /// </summary>
        /// <returns>true, if the initialization was successful.</returns>
        protected override bool Initialize()
        {
            // Any exception during setup, including a failure to start the server, is reported
            // through the exception handler and makes loading fail.
            try
            {
                // ### Initialize add-in ###
                KomVish_GIS_AddIn.Initialize();

                // ### Add HTTP server event ###
                KomVish_GIS_AddIn.HttpServer.RequestReceived += HttpServer_RequestReceived;

                // ### Clean up cached shape file directories ###
                if (TempDirectoryBase.IsExisting)
                    foreach (IDirectoryPath directoryPath in GARDETOR.Global.Core.FileSystem.FileSystemManager.GetDirectories(TempDirectoryBase, "*", false))
                    {
                        // Each leftover folder from an earlier session is deleted separately, and
                        // failures are ignored so one locked folder does not stop the module from
                        // loading.
                        try
                        {
                            GARDETOR.Global.Core.FileSystem.FileSystemManager.DeleteDirectory(directoryPath, false);
                        }
                        catch
                        { }
                    }

                return true;
            }
            catch (Exception ex)
            {
                GARDETOR.Global.Core.BasicFrameDefault.EH.HandleException(ex);
                return false;
            }
        }

        /// <summary>
        /// Handles incoming HTTP requests.
        /// </summary>
        private void HttpServer_RequestReceived(IHttpServer sender, HttpServerRequestReceivedEventArgs e)
        {
            // The response is set before any analysis, so the caller always gets OK, whether or
            // not the action later succeeds. The work runs on a new thread and the handler returns
            // without waiting for the map.
            e.Response = GARDETOR.Global.Networking.Http.HttpFactory.CreateResponse(System.Net.HttpStatusCode.OK);

            GARDETOR.Global.Core.TaskManagement.ThreadFactory.Create(new GARDETOR.Common.Core.TaskManagement.ParameterizedThreadStart(AnalyseRequest), e.Request).Start();
        }

        private delegate void AnalyseRequestDelegate(object httpRequest);

        /// <summary>
        /// Reads the incoming HTTP request and executes the requested action.
        /// </summary>
        private void AnalyseRequest(object httpRequest)
        {
            try
            {
                // A non-request argument leaves req null, and the Url access then throws into the
                // catch. URLs must match exactly, including the trailing slash, apart from letter
                // case; any other URL is ignored.
                IHttpRequest req = httpRequest as IHttpRequest;

                // ### Check if this request is for zooming ###
                if (req.Url.Equals("/geoapi/", StringComparison.CurrentCultureIgnoreCase))
                    HandleZoomRequest(req);
                else if (req.Url.Equals("/selection/", StringComparison.CurrentCultureIgnoreCase))
                    HandleSelectRequest(req);
            }
            catch (Exception ex)
            {
                // Errors on this worker thread are only logged, not shown through HandleException.
                GARDETOR.Global.Core.BasicFrameDefault.EH.LogException(ex);
            }
        }

        private void HandleSelectRequest(IHttpRequest request)
        {
            // Requests without a filename parameter are ignored.
            if (!request.UrlParameters.Contains("filename"))
                return;

            GARDETOR.Common.Core.Data.IProperty prop = request.UrlParameters["filename"];

            IFilePath ifp = GARDETOR.Global.Core.FileSystem.PathFactory.CreateFilePath(prop.Value as string);
            // If the file does not exist, the method returns before the previous layer is
            // unloaded, so the current layer stays in place.
            if (!ifp.IsExisting)
                return;

            // The previous layer and its temporary folder are removed before the new copies are
            // made.
            UnloadAndDeleteShapeFile();

            // Copy shape files
            IList<IFilePath> files = GARDETOR.Global.Core.FileSystem.FileSystemManager.GetFiles(ifp.ParentDirectoryPath, $"{ifp.NameWithoutExtension}.*", false);

            // The copied files are every sibling with the same base name and any extension; for
            // example, parcels.shp brings along parcels.dbf and parcels.shx. Each selection gets a
            // new, empty GUID folder.
            IDirectoryPath tempDir = GetTempDirectory();
            GARDETOR.Global.Core.FileSystem.FileSystemManager.CreateDirectory(tempDir);

            foreach (IFilePath file in files)
            {
                IFilePath newFp = tempDir.AppendFilePath(file.Name);
                // File.Copy does not overwrite, but the target folder was just created and is
                // empty, so names cannot clash.
                System.IO.File.Copy(file.RawPathCorrected, newFp.RawPathCorrected);

                // The extension only has to contain shp, ignoring case. If several files match,
                // the last one copied is kept.
                if (StringHelper.StringContains(newFp.NameExtension, "shp", StringComparison.CurrentCultureIgnoreCase))
                    _shapefileFilePath = newFp;
            }

            // This exception reaches AnalyseRequest and is logged. The copied files then stay in
            // the temp folder until the startup cleanup in Initialize.
            if (_shapefileFilePath == null)
                throw new Exception("KomVish Shapefile invalid");

            // LoadShapeFile does not wait for its queued task, so this thread can finish before
            // the layer exists.
            LoadShapeFile();
        }

        private IDirectoryPath GetTempDirectory()
        {
            // The "B" format gives the GUID in braces, which becomes a unique folder name.
            return TempDirectoryBase.AppendDirectoryPath(Guid.NewGuid().ToString("B"));
        }

        private IDirectoryPath TempDirectoryBase
        {
            get
            {
                // Computed once: the KomVish_AddIn subfolder of the system temp path.
                if (_tempDirectoryBase == null)
                    _tempDirectoryBase = GARDETOR.Global.Core.FileSystem.PathFactory.CreateDirectoryPath(System.IO.Path.GetTempPath()).AppendDirectoryPath("KomVish_AddIn");
                return _tempDirectoryBase;
            }
        }

        private void LoadShapeFile()
        {
            if (_shapefileFilePath == null)
                return;

            QueuedTask.Run(() =>
            {
                // The active view is read again here, so the layer goes into whichever map is
                // active at this moment. With no active view, nothing is loaded, but
                // _shapefileFilePath stays set.
                mapView = MapView.Active;
                if (mapView == null)
                    return;
                map = mapView.Map;
                Uri shapeFileUri = new Uri(_shapefileFilePath.RawPathCorrected);
                _featureLayerShapefile = LayerFactory.Instance.CreateFeatureLayer(shapeFileUri, map);
                // The map zooms to the new layer's extent.
                mapView.ZoomTo(_featureLayerShapefile);
            });
        }

        private void UnloadAndDeleteShapeFile()
        {
            // Without a layer, for example after a load that found no active view, the method
            // returns early and leaves the temp copy and _shapefileFilePath as they are.
            if (_featureLayerShapefile == null)
                return;

            try
            {
                // Wait blocks this thread until the layer has been removed from the map recorded
                // at load time. Errors are ignored so that the folder deletion below still runs.
                QueuedTask.Run(() => map.RemoveLayer(_featureLayerShapefile)).Wait();
            }
            catch { }
            _featureLayerShapefile = null;

            try
            {
                // Deletes the whole GUID folder holding the copies, not only the .shp file.
                GARDETOR.Global.Core.FileSystem.FileSystemManager.DeleteDirectory(_shapefileFilePath.ParentDirectoryPath, false);
            }
            catch { }
            _shapefileFilePath = null;
        }

        private void HandleZoomRequest(IHttpRequest request)
        {
            // Check url parameters
            if (!request.UrlParameters.Contains("fReq"))
                return;

            // Only fReq=zoomRect is handled, ignoring case. The coordinates below are parsed with
            // HttpCulture, so the decimal separator is a point.
            if (!request.UrlParameters["fReq"].Value.ToString().Equals("zoomRect", StringComparison.CurrentCultureIgnoreCase))
                return;

            // Save coordinates in variables
            double x1 = ParseHelper.DoubleParse(request.UrlParameters["left"].Value.ToString(), KomVish_GIS_AddIn.HttpCulture);
            double y1 = ParseHelper.DoubleParse(request.UrlParameters["top"].Value.ToString(), KomVish_GIS_AddIn.HttpCulture);
            double x2 = ParseHelper.DoubleParse(request.UrlParameters["right"].Value.ToString(), KomVish_GIS_AddIn.HttpCulture);
            double y2 = ParseHelper.DoubleParse(request.UrlParameters["bottom"].Value.ToString(), KomVish_GIS_AddIn.HttpCulture);

            // Create envelope
            Envelope env = null;
            // Wait keeps the worker thread blocked until the zoom has run on the MCT.
            QueuedTask.Run(() =>
            {
                mapView = MapView.Active;
                if (mapView == null)
                    return;
                // The arguments are xMin, yMin, xMax, yMax, which here means left, bottom, right,
                // top. Example: left 100, top 150, right 300, bottom 50 gives an envelope from
                // (100, 50) to (300, 150).
                env = EnvelopeBuilder.CreateEnvelope(x1, y2, x2, y1);

                // Zoom to coordinates (move)
                mapView.ZoomTo(env);
            }).Wait();
        }

        protected override bool CanUnload()
        {
            try
            {
                // The layer and its temp copy are removed and the server is disposed. Any
                // exception is swallowed, and unloading is always allowed.
                UnloadAndDeleteShapeFile();
                if (_shapefileFilePath != null)
                    _shapefileFilePath = null;

                KomVish_GIS_AddIn.Dispose();
            }
            catch (Exception)
            {
            }
            return true;
        }

        #endregion Overridden

        #endregion Methods

        /// <summary>
        /// Retrieve the singleton instance to this module here
        /// </summary>
        public static Module1 Current
        {
            get
            {
                // Looked up by module id on first use and cached in _this.
                return _this ?? (_this = (Module1)FrameworkApplication.FindModule("KomVish_ArcGISPro_AddIn_Module"));
            }
        }
    }
}
#pragma warning restore IDE1006 // Benennungsstile
