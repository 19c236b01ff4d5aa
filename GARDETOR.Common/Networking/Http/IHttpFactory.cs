using GARDETOR.Common.Core.Data;
using System;
using System.IO;
using System.Net;

namespace GARDETOR.Common.Networking.Http
{
    /// <summary>
    /// Factory that creates objects used for http communication.
    /// </summary>
    public interface IHttpFactory
    {
        #region Request

        /// <summary>
        /// Creates a http request.
        /// </summary>
        /// <param name="stream">The stream.</param>
        /// <returns>Http request instance.</returns>
        IHttpRequest CreateRequest(Stream stream);

        /// <summary>
        /// Creates a http request.
        /// </summary>
        /// <param name="requestMethod">Method of the request.</param>
        /// <param name="url">Url of the webserver resource.</param>
        /// <param name="urlParameters">Urls parameters of the url.</param>
        /// <param name="version">Http version.</param>
        /// <param name="headerFields">Header fields of the request.</param>
        /// <param name="body">Body of the request.</param>
        /// <returns>Http request instance.</returns>
        IHttpRequest CreateRequest(HttpRequestMethod requestMethod, String url, IPropertySet urlParameters, Version version, IPropertySet headerFields, String body);

        #endregion

        #region Response

        /// <summary>
        /// Creates a http response instance from status code.
        /// Useful for sending only a status without the need for the content.
        /// </summary>
        /// <param name="statusCode">Status code of the response.</param>
        /// <returns>Http response instance.</returns>
        IHttpResponse CreateResponse(HttpStatusCode statusCode);

        /// <summary>
        /// Creates a http response.
        /// </summary>
        /// <param name="stream">The stream.</param>
        /// <returns>Http response instance.</returns>
        IHttpResponse CreateResponse(Stream stream);

        /// <summary>
        /// Creates a http response.
        /// </summary>
        /// <param name="statusCode">Status code of the response.</param>
        /// <param name="statusMessage">Status message of the response.</param>
        /// <param name="version">Http version.</param>
        /// <param name="headerFields">Header fields of the response.</param>
        /// <param name="body">Body of the response.</param>
        /// <returns>Http response instance.</returns>
        IHttpResponse CreateResponse(HttpStatusCode statusCode, String statusMessage, Version version, IPropertySet headerFields, String body);

        #endregion
    }
}
