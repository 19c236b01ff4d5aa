/*
 * Immutable response message that adds a status code and message to the shared base. It renders
 * itself as text in this order: status line, header lines, a blank line, then the body.
 */
using System;
using System.Net;

using GARDETOR.Common.Core.Data;

using System.Dynamic;
using System.Runtime.CompilerServices;

namespace GARDETOR.Common.Networking.Http
{
    /// <summary>
    /// Http response.
    /// </summary>
    internal class HttpResponse : AHttpMessage, IHttpResponse
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="statusCode"></param>
        /// <param name="statusMessage"></param>
        /// <param name="version"></param>
        /// <param name="headerFields"></param>
        /// <param name="body"></param>
        public HttpResponse(HttpStatusCode statusCode, string statusMessage, Version version, IPropertySet headerFields, string body) : base(version, headerFields, body)
        {
            StatusCode = statusCode;
            StatusMessage = statusMessage;
        }

        /// <summary>
        /// Status code.
        /// </summary>
        public HttpStatusCode StatusCode { get; }

        /// <summary>
        /// Status message.
        /// </summary>
        public string StatusMessage { get; }

        /// <summary>
        /// String representation of the HTTP response.
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            return ResponseToString(this);
        }

        private string ResponseToString(IHttpResponse response)
        {
            // The extra newline after the headers forms the empty line that ParseHeaderFields
            // stops at when the text is read back.
            return StatusLineToString(response) + HeaderFieldsToString(response) + Environment.NewLine + response.Body;
        }

        private string StatusLineToString(IHttpResponse response)
        {
            string version = VersionToString(response);
            // The code is written as its number and the message as stored, so a default 404
            // response starts with "HTTP/1.0 404 NotFound"; a null message leaves nothing after
            // the trailing space.
            return string.Format("{0} {1} {2}{3}", version, (int)response.StatusCode, response.StatusMessage, Environment.NewLine);
        }
    }
}
