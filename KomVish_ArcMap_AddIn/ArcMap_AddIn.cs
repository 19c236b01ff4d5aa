/*
 * Links this add-in to the KomVish application over local HTTP in both directions, working on
 * ArcMap's focus map. ArcMap resolves the host application from the hooks that AddInStartupObject
 * collects, and every map access here goes through it. On startup KomVishExtension brings up the
 * shared client and server, answers each incoming request with OK, then moves it onto the main
 * thread, where a zoomRect call sets the map extent. The ShowCurrentViewInKomVish button does the
 * reverse: it turns the current extent into a GET /Navigation request and sends it through the
 * shared client.
 */
using ESRI.ArcGIS.ArcMapUI;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Desktop.AddIns;
using ESRI.ArcGIS.Editor;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Framework;
using GARDETOR.Common.Core;
using GARDETOR.Common.Core.Conversion;
using GARDETOR.Common.Core.TaskManagement;
using GARDETOR.Common.Networking.Http;
using GARDETOR.Global;
using System;
using System.Net;

namespace GARDETOR.KomVish_ArcMap_AddIn
{
    /// <summary>
    /// Summary description for ThisAddIn.
    /// </summary>
    internal static class ThisAddIn
    {
        /// <summary>
        /// Constant add-in metadata; each getter returns a literal and keeps no state.
        /// </summary>
        internal static string Name
        {
            get
            {
                return "KomVish";
            }
        }
        internal static string AddInID
        {
            get
            {
                return "{fdfb5910-acb5-49db-9417-6e2acbe876c3}";
            }
        }
        internal static string Company
        {
            get
            {
                return "Example Mapping Ltd";
            }
        }
        internal static string Version
        {
            get
            {
                return "1.0";
            }
        }
        internal static string Description
        {
            get
            {
                return "Dient der Zusammenarbeit mit KomVish";
            }
        }
        internal static string Author
        {
            get
            {
                return "Example Mapping Ltd";
            }
        }
        internal static string Date
        {
            get
            {
                return "21.06.2017";
            }
        }

        /// <summary>
        /// Wraps the string in a new UIDClass on every call, so callers can pass an identifier
        /// where ArcObjects expects a UID.
        /// </summary>
        internal static UID ToUID(this string id)
        {
            UID uid = new UIDClass();
            uid.Value = id;
            return uid;
        }
        /// <summary>
        /// These identifier strings match the names of the extension and button classes declared
        /// below.
        /// </summary>
        internal class IDs
        {
            internal static string ShowCurrentViewInKomVish
            {
                get
                {
                    return "SelteRia_GmbH_KomVish_ArcMap_AddIn_ShowCurrentViewInKomVish";
                }
            }

            internal static string KomVishExtension
            {
                get
                {
                    return "SelteRia_GmbH_KomVish_ArcMap_AddIn_KomVishExtension";
                }
            }
        }
    }

    internal static class ArcMap
    {
        /// <summary>
        /// Cached once a hook yields a non-null application; while it stays null, each read of
        /// Application looks up the hooks again.
        /// </summary>
        private static IApplication s_app;
        private static IDocumentEvents_Event s_docEvent;

        public static IApplication Application
        {
            get
            {
                // ArcMap supplies an IMxApplication hook; an Editor-only host supplies only
                // IEditor, so that is the fallback. If neither hook is present, null is returned
                // and the lookup is retried on the next access.
                if (s_app == null)
                {
                    // First try getting the ArcMap application reference from the ArcGIS Desktop Add-in hook
                    s_app = Internal.AddInStartupObject.GetHook<IMxApplication>() as IApplication;

                    if (s_app == null)
                    {
                        // When this add-in is loaded as part of the Editor.exe, it will not have access to the
                        // IMxApplication object that ArcMap uses. It will only receive a hook that is IEditor.
                        IEditor pEditor = Internal.AddInStartupObject.GetHook<IEditor>();
                        if (pEditor != null)
                        {
                            // Assign the application reference to that of the IMxApplication that IEditor uses.
                            s_app = pEditor.Parent;
                        }
                    }
                }
                return s_app;
            }
        }

        public static IMxDocument Document
        {
            get
            {
                // Returns null instead of throwing when no application has been resolved yet, so
                // callers must check for null.
                if (Application != null)
                    return Application.Document as IMxDocument;
                else
                    return null;
            }
        }

        public static IMxApplication ThisApplication
        {
            get { return Application as IMxApplication; }
        }

        public static IDockableWindowManager DockableWindowManager
        {
            get { return Application as IDockableWindowManager; }
        }

        public static IDocumentEvents_Event Events
        {
            get
            {
                // Recomputed from the current document on every read, so the stored field always
                // holds the most recently read document's event source.
                s_docEvent = Document as IDocumentEvents_Event;
                return s_docEvent;
            }
        }

        public static IEditor Editor
        {
            get
            {
                UID id = new UIDClass();
                id.Value = "esriEditor.Editor";
                // Unlike Document, this reads Application without a null check, so it needs a
                // resolved hook. The extension is found by the ProgID string.
                return Application.FindExtensionByCLSID(id) as IEditor;
            }
        }
    }

    /// <summary>
    /// Forwards map-view requests from KomVish into ArcMap and owns the lifetime of the shared HTTP
    /// client and server.
    /// </summary>
    public class KomVishExtension : Extension
    {
        #region Private Members

        #region Delegates

        /// <summary>
        /// Has the same signature as AnalyseRequest, so the dispatcher can call that method again
        /// on the main thread.
        /// </summary>
        private delegate void AnalyseRequestDelegate(Object httpRequest);

        #endregion

        #endregion

        #region Overridden Class Methods

        protected override void OnStartup()
        {
            // Initialize has to run before the subscription, because HttpServer is only created
            // inside it.
            GARDETOR.Global.KomVish_ArcMap_AddIn.Initialize();
            GARDETOR.Global.KomVish_ArcMap_AddIn.HttpServer.RequestReceived += HttpServer_RequestReceived;
        }

        private void HttpServer_RequestReceived(IHttpServer sender, HttpServerRequestReceivedEventArgs e)
        {
            // The reply is fixed as OK before any parsing. The sender therefore gets OK even for
            // requests that are ignored or fail, and the handler returns without waiting for the
            // map update.
            e.Response = Global.Networking.Http.HttpFactory.CreateResponse(HttpStatusCode.OK);
            Global.Core.TaskManagement.ThreadFactory.Create(AnalyseRequest, e.Request).Start();
        }

        protected override void OnShutdown()
        {
            // Releases the server that OnStartup created; the event subscription is not removed
            // here.
            GARDETOR.Global.KomVish_ArcMap_AddIn.Dispose();
        }

        #endregion

        #region Private Class Methods

        /// <summary>
        /// Runs twice when called from a worker thread. The first pass sees CheckAccess false and
        /// invokes itself on the main thread with the same request; the second pass does the work,
        /// because ArcObjects map calls are made there.
        /// </summary>
        private void AnalyseRequest(object httpRequest)
        {
            if (Global.Core.TaskManagement.ApplicationMainThreadDispatcher.CheckAccess() == false)
            {
                Global.Core.TaskManagement.ApplicationMainThreadDispatcher.Invoke(new AnalyseRequestDelegate(AnalyseRequest), httpRequest);
            }
            else
            {
                try
                {
                    IHttpRequest request = httpRequest as IHttpRequest;
                    // Any request that is not /geoapi/ with fReq=zoomRect is dropped silently. The
                    // checks ignore case.
                    if (request.Url.Equals("/geoapi/", StringComparison.CurrentCultureIgnoreCase) == false) return;
                    if (request.UrlParameters.Contains("fReq") == false) return;
                    if (request.UrlParameters["fReq"].Value.ToString().Equals("zoomRect", StringComparison.CurrentCultureIgnoreCase) == false) return;

                    // Parsed with HttpCulture rather than the user's culture, so a value such as
                    // "3512.25" keeps its dot as the decimal separator regardless of the machine's
                    // regional settings.
                    double XMin = ParseHelper.DoubleParse(request.UrlParameters["left"].Value.ToString(), GARDETOR.Global.KomVish_ArcMap_AddIn.HttpCulture);
                    double YMax = ParseHelper.DoubleParse(request.UrlParameters["top"].Value.ToString(), GARDETOR.Global.KomVish_ArcMap_AddIn.HttpCulture);
                    double XMax = ParseHelper.DoubleParse(request.UrlParameters["right"].Value.ToString(), GARDETOR.Global.KomVish_ArcMap_AddIn.HttpCulture);
                    double YMin = ParseHelper.DoubleParse(request.UrlParameters["bottom"].Value.ToString(), GARDETOR.Global.KomVish_ArcMap_AddIn.HttpCulture);

                    IEnvelope newExtent = new EnvelopeClass();
                    newExtent.XMin = XMin;
                    newExtent.YMax = YMax;
                    newExtent.XMax = XMax;
                    newExtent.YMin = YMin;

                    // Sets the extent of the focus map's active view and then redraws it. Without
                    // Refresh, the new extent would not appear until ArcMap next redraws.
                    IActiveView activeView = ArcMap.Document.FocusMap as IActiveView;
                    activeView.Extent = newExtent;
                    activeView.Refresh();
                }
                catch (Exception ex)
                {
                    // Any exception in the body is only logged, since no user action started this
                    // request. The button below reports its errors through HandleException
                    // instead.
                    GARDETOR.Global.Core.BasicFrameDefault.EH.LogException(ex);
                }
            }
        }

        #endregion

    }

    /// <summary>
    /// Sends the focus map's current extent to KomVish when clicked.
    /// </summary>
    public class ShowCurrentViewInKomVish : ESRI.ArcGIS.Desktop.AddIns.Button
    {
        public ShowCurrentViewInKomVish()
        {
        }

        protected override void OnClick()
        {
            try
            {
                // Sending uses the shared client, so Initialize must already have run in the
                // extension's startup.
                IHttpRequest request = GenerateHttpRequest(((ArcMap.Document.FocusMap as IActiveView).Extent));
                GARDETOR.Global.KomVish_ArcMap_AddIn.HttpClient.SendRequest(request);

            }
            catch (Exception ex)
            {
                GARDETOR.Global.Core.BasicFrameDefault.EH.HandleException(ex);
            }
        }

        protected override void OnUpdate()
        {
            // The button stays disabled until a host application can be resolved from the hooks.
            Enabled = ArcMap.Application != null;
        }

        #region Private Methods

        /// <summary>
        /// Builds a request that carries the extent as a centre point plus a bounding box,
        /// formatted with HttpCulture and DoubleDecimalPlacesCount decimals.
        /// </summary>
        private IHttpRequest GenerateHttpRequest(IEnvelope envelope)
        {
            double XMin = envelope.XMin;
            double YMax = envelope.YMax;
            double XMax = envelope.XMax;
            double YMin = envelope.YMin;

            // Midpoint of the extent: with XMin 100 and XMax 300, lookAtX = 100 + 200 / 2 = 200.
            double lookAtX = XMin + (XMax - XMin) / 2;
            double lookAtY = YMin + (YMax - YMin) / 2;

            GARDETOR.Common.Core.Data.IPropertySet bbox_urlPars = Global.Core.Data.PropertySetFactory.CreatePropertySet("UrlParameters");
            bbox_urlPars.Add(Global.Core.Data.PropertySetFactory.CreateProperty<string>("LookAt.X", PrintHelper.DoubleToString(lookAtX, new Common.Core.Print.PrintFormatInformation(GARDETOR.Global.KomVish_ArcMap_AddIn.HttpCulture, GARDETOR.Global.KomVish_ArcMap_AddIn.DoubleDecimalPlacesCount, false)), ""));
            bbox_urlPars.Add(Global.Core.Data.PropertySetFactory.CreateProperty<string>("LookAt.Y", PrintHelper.DoubleToString(lookAtY, new Common.Core.Print.PrintFormatInformation(GARDETOR.Global.KomVish_ArcMap_AddIn.HttpCulture, GARDETOR.Global.KomVish_ArcMap_AddIn.DoubleDecimalPlacesCount, false)), ""));
            // Values go in the order XMin, YMax, XMax, YMin, which is left, top, right, bottom.
            // That is the same order in which zoomRect reads its parameters.
            string bboxString = String.Format("{0},{1},{2},{3}", PrintHelper.DoubleToString(XMin, new Common.Core.Print.PrintFormatInformation(GARDETOR.Global.KomVish_ArcMap_AddIn.HttpCulture, GARDETOR.Global.KomVish_ArcMap_AddIn.DoubleDecimalPlacesCount, false)), PrintHelper.DoubleToString(YMax, new Common.Core.Print.PrintFormatInformation(GARDETOR.Global.KomVish_ArcMap_AddIn.HttpCulture, GARDETOR.Global.KomVish_ArcMap_AddIn.DoubleDecimalPlacesCount, false)), PrintHelper.DoubleToString(XMax, new Common.Core.Print.PrintFormatInformation(GARDETOR.Global.KomVish_ArcMap_AddIn.HttpCulture, GARDETOR.Global.KomVish_ArcMap_AddIn.DoubleDecimalPlacesCount, false)), PrintHelper.DoubleToString(YMin, new Common.Core.Print.PrintFormatInformation(GARDETOR.Global.KomVish_ArcMap_AddIn.HttpCulture, GARDETOR.Global.KomVish_ArcMap_AddIn.DoubleDecimalPlacesCount, false)));
            bbox_urlPars.Add(Global.Core.Data.PropertySetFactory.CreateProperty<string>("BBOX", bboxString, ""));
            return Global.Networking.Http.HttpFactory.CreateRequest(HttpRequestMethod.GET, "/Navigation", bbox_urlPars, new Version(1, 0), null, null);
        }

        #endregion

    }
}
