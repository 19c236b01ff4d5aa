/*
 * Immutable request message that adds the method, path and URL parameters to the shared base. It
 * renders itself as text in this order: the request line, one line per header, a blank line, then
 * the body.
 */
using System;

using GARDETOR.Common.Core.Data;

using System.Dynamic;
using System.Runtime.CompilerServices;

namespace GARDETOR.Common.Networking.Http
{
    /// <summary>
    /// Http request.
    /// </summary>
    internal class HttpRequest : AHttpMessage, IHttpRequest
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="requestMethod"></param>
        /// <param name="url"></param>
        /// <param name="urlParameters"></param>
        /// <param name="version"></param>
        /// <param name="headerFields"></param>
        /// <param name="body"></param>
        public HttpRequest(HttpRequestMethod requestMethod, string url, IPropertySet urlParameters, Version version, IPropertySet headerFields, string body) : base(version, headerFields, body)
        {
            RequestMethod = requestMethod;
            Url = url;
            UrlParameters = urlParameters;
        }

        /// <summary>
        /// Request method.
        /// </summary>
        public HttpRequestMethod RequestMethod { get; }

        /// <summary>
        /// Url.
        /// </summary>
        public string Url { get; }

        /// <summary>
        /// Url parameters.
        /// </summary>
        public IPropertySet UrlParameters { get; }

        /// <summary>
        /// String representation of the HTTP request message.
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            return RequestToString(this);
        }

        private string RequestToString(IHttpRequest request)
        {
            // The added newline after the headers gives the empty line that separates headers from
            // body when the text is parsed back.
            return RequestLineToString(request) + HeaderFieldsToString(request) + Environment.NewLine + request.Body;
        }

        private string RequestLineToString(IHttpRequest request)
        {
            string url = request.Url;
            // Parameters are rejoined only with "&" and written without encoding, so a parsed
            // "/a?x=1;y=2" prints as "/a?x=1&y=2"; a null or empty set leaves the path without
            // "?".
            if (request.UrlParameters != null && request.UrlParameters.Count > 0)
            {
                url += "?";

                // The flag puts "&" between parameters but not before the first one.
                bool isFirstIteration = true;
                foreach (IProperty urlParameter in request.UrlParameters)
                {
                    if (!isFirstIteration)
                    {
                        url += "&";
                    }
                    isFirstIteration = false;

                    url += string.Format("{0}={1}", urlParameter.Name, urlParameter.Value);
                }
            }

            string version = VersionToString(request);

            // The method is written as its enum name, such as "Get" rather than upper case, giving
            // for example "Get /a?x=1 HTTP/1.1" followed by Environment.NewLine.
            return string.Format("{0} {1} {2}{3}", Enum.GetName(typeof(HttpRequestMethod), request.RequestMethod), url, version, Environment.NewLine);
        }
    }
}
