using GARDETOR.Common.Core;
using System;

namespace GARDETOR.Common.Networking.Http
{
    /// <summary>
    /// Interface defining the connection attributes of the http connection.
    /// </summary>
    public interface IHttpConnection
    {
        /// <summary>
        /// The time the client waits for all request sending actions.
        /// </summary>
        Int32 TimeOut { get; set; }
    }

    /// <summary>
    /// Handles definitions of a http client which sends requests to a web server.
    /// </summary>
    public interface IHttpClient : IHttpConnection, IBasic, IDisposable
    {
        /// <summary>
        /// Sends a request and returns the response.
        /// </summary>
        /// <param name="request">The request to send.</param>
        /// <returns>The response to the request.</returns>
        IHttpResponse SendRequest(IHttpRequest request);
    }
}
