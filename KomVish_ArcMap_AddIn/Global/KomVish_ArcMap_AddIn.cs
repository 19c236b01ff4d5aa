/*
 * Holds the process-wide state shared by the extension and the button: formatting settings, ports,
 * and one HTTP client and server. Initialize sets up the shared environment and a message-box
 * exception handler before it creates the client and server, because both take the resulting
 * BasicFrameDefault. Dispose reverses this and must only follow Initialize.
 */
using GARDETOR.Common.Core;
using GARDETOR.Common.Core.Data;
using GARDETOR.Common.Core.TaskManagement;
using GARDETOR.Common.Networking.Http;
using System.Globalization;
using System.IO;

namespace GARDETOR.Global
{
    /// <summary>
    /// This class defines project-global variables and constants.
    /// </summary>
    internal static class KomVish_ArcMap_AddIn
    {
        public static int DoubleDecimalPlacesCount { get; } = 3;
        public static IHttpClient HttpClient { get; private set; }
        public static IHttpServer HttpServer { get; private set; }
        /// <summary>
        /// Gets the HTTP culture.
        /// The HTTP culture is a specific entity of the HTTP protocol.
        /// </summary>
        /// <value>
        /// The HTTP culture.
        /// </value>
        public static CultureInfo HttpCulture { get; } = new CultureInfo("en");
        /// <summary>
        /// Both ports are read only in Initialize; changing them afterwards does not affect the
        /// client or server that already exist.
        /// </summary>
        public static int PortIncoming { get; set; } = 9914;
        public static int PortOutgoing { get; set; } = 8083;

        public static void Initialize()
        {
            Common.Core.EnvironmentFactory.Create();
            Core.Reflection.ApplicationMainAssembly = Core.Reflection.ReflectionManager.GetExecutingAssembly();
            Common.Networking.EnvironmentFactory.Create();
            Common.UI.WPF.EnvironmentFactory.Create();

            IExceptionHandler exceptionHandler = null;

            var exceptionHandlerFactory = new MsgBoxExceptionHandlerFactory(ExceptionOutputType.Stack, UI.InformationDisplay.MsgBoxFactory.Create());

            exceptionHandler = exceptionHandlerFactory.Create();
            Core.BasicFrameDefault = Core.BasicFrameFactory.Create(exceptionHandler);
            // The client targets port 9914 on localhost, while the server listens on 8083, so each
            // direction uses its own port.
            HttpClient = new HttpClientTCP(Core.BasicFrameDefault, "localhost", PortIncoming);
            HttpServer = new HttpServerTCP(Core.BasicFrameDefault, PortOutgoing);
            HttpServer.Start();
        }

        public static void Dispose()
        {
            HttpClient = null;
            // Throws if Initialize has not run, because HttpServer would still be null.
            HttpServer.Dispose();
            HttpServer = null;
        }
    }
}
