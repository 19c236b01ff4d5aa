using GARDETOR.Common.Core;
using System;

namespace GARDETOR.Common.Networking.Http
{
    /// <summary>
    /// Handler is called when the server has received a request.
    /// </summary>
    /// <param name="sender">The server that received the request.</param>
    /// <param name="e">Event arguments containing the request.</param>
    public delegate void HttpServerRequestReceived(IHttpServer sender, HttpServerRequestReceivedEventArgs e);

    /// <summary>
    /// Handles definitions of a http web server which listens to a given port for requests.
    /// </summary>
    public interface IHttpServer : IHttpConnection, IDisposable, IBasic
    {
        #region Properties

        /// <summary>
        /// Flag indicating if the server is currently running.
        /// </summary>
        Boolean IsRunning { get; }

        #endregion

        #region Methods

        /// <summary>
        /// Starts the server and listens for incoming requests.
        /// </summary>
        void Start();

        /// <summary>
        /// Stops the server.
        /// </summary>
        void Stop();

        #endregion

        #region Events

        /// <summary>
        /// Called when a request has been received.
        /// </summary>
        event HttpServerRequestReceived RequestReceived;

        #endregion
    }
}
