using System;
using System.Net;

namespace GARDETOR.Common.Networking.Http
{
    /// <summary>
    /// Definition of an Http response.
    /// </summary>
    public interface IHttpResponse : IHttpMessage
    {
        /// <summary>
        /// The status code.
        /// </summary>
        HttpStatusCode StatusCode { get; }

        /// <summary>
        /// The status message.
        /// </summary>
        String StatusMessage { get; }
    }
}
