/*
 * Sets up the add-in's shared state. Initialize builds the library environments, a message-box
 * exception handler and the default basic frame, then the number format for HTTP doubles, the HTTP
 * client and a started HTTP server. Until Initialize runs, HTTPDoubleParseFormatInfo, HttpClient
 * and HttpServer stay null, so callers such as the request helper and the button depend on it
 * having completed. Port values only take effect if they are changed before Initialize. Dispose
 * undoes the client and server setup.
 */
using GARDETOR.Common.Core;
using GARDETOR.Common.Core.Print;
using GARDETOR.Common.Networking;
using GARDETOR.Common.Networking.Http;
using System.Globalization;

namespace GARDETOR.Global
{
    internal static class KomVish_GIS_AddIn
    {
        /// <summary>
        /// Number of decimals.
        /// </summary>
        public static int DoubleDecimalPlacesCount { get; } = 3;

        /// <summary>
        /// HTTP double parsing.
        /// </summary>
        public static IPrintFormatInformation HTTPDoubleParseFormatInfo { get; set; } = null;

        /// <summary>
        /// HTTP culture.
        /// </summary>
        public static CultureInfo HttpCulture { get; } = new CultureInfo("en");

        /// <summary>
        /// Port of the incoming server.
        /// </summary>
        public static int PortIncoming { get; set; } = 9914;

        /// <summary>
        /// Port of the outgoing server.
        /// </summary>
        public static int PortOutgoing { get; set; } = 8083;

        /// <summary>
        /// Http client.
        /// </summary>
        public static IHttpClient HttpClient { get; private set; }

        /// <summary>
        /// Http server.
        /// </summary>
        public static IHttpServer HttpServer { get; private set; }

        /// <summary>
        /// Starts the add-in.
        /// </summary>
        public static void Initialize()
        {
            // ### Create factories ###
            Common.Core.EnvironmentFactory.Create();
            // The main assembly is taken from the executing assembly. This happens after the core
            // environment has been created and before the networking and WPF environments are.
            Global.Core.Reflection.ApplicationMainAssembly = Global.Core.Reflection.ReflectionManager.GetExecutingAssembly();
            GARDETOR.Common.Networking.EnvironmentFactory.Create();
            GARDETOR.Common.UI.WPF.EnvironmentFactory.Create();

            // ### Get Exceptionhandler ###
            IExceptionHandler ehArcGIS = null;
            // Exceptions passed to this handler are shown in message boxes in short form. It
            // becomes the EH of BasicFrameDefault, which Module1 and the button report through.
            ehArcGIS = new MsgBoxExceptionHandlerFactory(ExceptionOutputType.Short, UI.InformationDisplay.MsgBoxFactory.Create()).Create();

            // ### Initialize basic frame ###
            Global.Core.BasicFrameDefault = Global.Core.BasicFrameFactory.Create(ehArcGIS);

            // ### Initialize double parse format info for HTTP double parsing ###
            HTTPDoubleParseFormatInfo = new PrintFormatInformation(HttpCulture, DoubleDecimalPlacesCount, false);

            // ### Initialize HTTP client for outgoing communication ###
            HttpClient = new HttpClientTCP(Global.Core.BasicFrameDefault, "localhost", PortIncoming);

            // ### Initialize and run HTTP server for incoming communication ###
            HttpServer = new HttpServerTCP(Global.Core.BasicFrameDefault, PortOutgoing);
            // The server listens from here on. Module1 attaches its RequestReceived handler only
            // after Initialize returns.
            HttpServer.Start();
        }

        /// <summary>
        /// Dispose the add-in's managed components.
        /// </summary>
        public static void Dispose()
        {
            // The client is released only by clearing the reference; nothing is called on it.
            HttpClient = null;

            // Precondition: Initialize has completed. A second Dispose call finds HttpServer
            // already null.
            HttpServer.Dispose();
            HttpServer = null;
        }
    }
}
