using GARDETOR.Common.Core.Data;
using System;

namespace GARDETOR.Common.Networking.Http
{
    /// <summary>
    /// Defines the method of http requests.
    /// </summary>
    public enum HttpRequestMethod
    {
        /// <summary>
        /// The GET request method indicates that the destination resource should be sent to the client.
        /// </summary>
        GET,
        /// <summary>
        /// The POST request method instructs the destination resource to append the data inside the request body.
        /// </summary>
        POST,
        /// <summary>
        /// The HEAD request method asks for a response consisting of just the status lines and the general and response but void of a message-body.
        /// </summary>
        HEAD,
        /// <summary>
        /// The PUT request method instructs the destination resource to replace its content with the data inside the request body.
        /// </summary>
        PUT,
        /// <summary>
        /// The PATCH request method instructs the destination resource to partially change its content with the data inside the request body.
        /// </summary>
        PATCH,
        /// <summary>
        /// The DELETE request method indicates that the destination resource should be removed.
        /// </summary>
        DELETE,
        /// <summary>
        /// The TRACE request method asks for remote diagnostic information.
        /// </summary>
        TRACE,
        /// <summary>
        /// The OPTIONS request method asks for information about the supported methods by the destination resource.
        /// </summary>
        OPTIONS,
        /// <summary>
        /// The CONNECT request method is used to establish an end-to-end tunnel using a proxy.
        /// </summary>
        CONNECT
    }

    /// <summary>
    /// Definition of an Http request.
    /// </summary>
    public interface IHttpRequest : IHttpMessage
    {
        /// <summary>
        /// The requested HTTP method.
        /// </summary>
        HttpRequestMethod RequestMethod { get; }

        /// <summary>
        /// The requested url.
        /// </summary>
        String Url { get; }

        /// <summary>
        /// The url parameters submitted by the user (e.g. /box/pic.png?size=96) the parameters are (size = 96).
        /// </summary>
        IPropertySet UrlParameters { get; }
    }
}
