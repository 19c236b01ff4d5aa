/*
 * Builds HTTP request and response objects, either from parts the caller supplies or by parsing
 * raw HTTP text read from a stream. Both parsers take the same path: they read the first line (the
 * request line or the status line), then header lines up to the first empty line, then the body.
 * They then pass the pieces to the matching public Create overload, which replaces a null header
 * set, URL parameter set or body with an empty one. Numbers are parsed with a fixed "en" culture,
 * so results do not depend on the machine's culture.
 */
using System;
using System.Collections.Generic;
using System.Dynamic;
using System.Globalization;
using System.IO;
using System.Net;
using System.Runtime.CompilerServices;

using GARDETOR.Common.Core;
using GARDETOR.Common.Core.Conversion;
using GARDETOR.Common.Core.Data;

namespace GARDETOR.Common.Networking.Http
{
    /// <summary>
    /// Http factory.
    /// </summary>
    internal class HttpFactory : IHttpFactory
    {
        /// <summary>
        /// Maps method names to enum values; an unknown name makes the indexer lookup in
        /// ParseHttpRequestMethod throw KeyNotFoundException rather than FormatException.
        /// </summary>
        private static Dictionary<string, HttpRequestMethod> _requestMethodDictionary = TypeConversionHelper.EnumToDictionary<HttpRequestMethod>(true);
        private static Dictionary<string, HttpRequestHeader> _requestHeaderDictionary = TypeConversionHelper.EnumToDictionary<HttpRequestHeader>(true);
        /// <summary>
        /// Used when parsing both status codes and Content-Length values.
        /// </summary>
        private static CultureInfo _culture = new CultureInfo("en");

        /// <summary>
        /// Creates a request message from a given stream.
        /// </summary>
        /// <param name="stream"></param>
        /// <returns></returns>
        public IHttpRequest CreateRequest(Stream stream)
        {
            // The parser reads the start line, the headers and the body from this one reader, in
            // that order.
            var streamReader = new StreamReader(stream);

            return ParseHttpRequest(streamReader);
        }

        /// <summary>
        /// Creates a request message with provided data.
        /// </summary>
        /// <param name="requestMethod"></param>
        /// <param name="url"></param>
        /// <param name="urlParameters"></param>
        /// <param name="version"></param>
        /// <param name="headerFields"></param>
        /// <param name="body"></param>
        /// <returns></returns>
        public IHttpRequest CreateRequest(HttpRequestMethod requestMethod, string url, IPropertySet urlParameters, Version version, IPropertySet headerFields, string body)
        {
            // The null substitutions below mean HttpRequest always receives non-null parameter and
            // header sets and a non-null body.
            if (urlParameters == null)
            {
                urlParameters = Global.Core.Data.PropertySetFactory.CreatePropertySet("UrlParameters");
            }
            if (headerFields == null)
            {
                headerFields = Global.Core.Data.PropertySetFactory.CreatePropertySet("HeaderFields");
            }
            if (body == null)
            {
                body = "";
            }
            return new HttpRequest(requestMethod, url, urlParameters, version, headerFields, body);
        }

        /// <summary>
        /// Creates a response message with a default header and body, and the given status code.
        /// </summary>
        /// <param name="statusCode"></param>
        /// <returns></returns>
        public IHttpResponse CreateResponse(HttpStatusCode statusCode)
        {
            IPropertySet headerFields = Global.Core.Data.PropertySetFactory.CreatePropertySet("HeaderFields");
            headerFields.Add(Global.Core.Data.PropertySetFactory.CreateProperty<string>("Content-Type", "text/html", ""));

            // Enum.GetName returns the member name, e.g. 404 gives "NotFound"; a numeric code with
            // no named member gives null.
            string statusMessage = Enum.GetName(typeof(HttpStatusCode), statusCode);
            // DateTime.Now makes each generated body unique; for 404 the heading reads "Status
            // 404: NotFound".
            string body = string.Format("<html><body><h1>Status {0}: {1}</h1><p>({2})</p></body></html>", (int)statusCode, statusMessage, DateTime.Now);

            // Default responses always report HTTP version 1.0.
            return CreateResponse(statusCode, statusMessage, new Version(1, 0), headerFields, body);
        }

        /// <summary>
        /// Creates a response message from a given stream.
        /// </summary>
        /// <param name="stream"></param>
        /// <returns></returns>
        public IHttpResponse CreateResponse(Stream stream)
        {
            var streamReader = new StreamReader(stream);

            return ParseHttpResponse(streamReader);
        }

        /// <summary>
        /// Created a response message with provided data.
        /// </summary>
        /// <param name="statusCode"></param>
        /// <param name="statusMessage"></param>
        /// <param name="version"></param>
        /// <param name="headerFields"></param>
        /// <param name="body"></param>
        /// <returns></returns>
        public IHttpResponse CreateResponse(HttpStatusCode statusCode, string statusMessage, Version version, IPropertySet headerFields, string body)
        {
            if (headerFields == null)
            {
                headerFields = Global.Core.Data.PropertySetFactory.CreatePropertySet("HeaderFields");
            }
            if (body == null)
            {
                body = "";
            }
            return new HttpResponse(statusCode, statusMessage, version, headerFields, body);
        }

        private IHttpRequest ParseHttpRequest(StreamReader streamReader)
        {
            var requestLine = streamReader.ReadLine();
            HttpRequestMethod requestMethod;
            string url;
            Version version;
            IPropertySet urlParameters;
            ParseRequestLine(requestLine, out requestMethod, out url, out urlParameters, out version);

            var headerFields = ParseHeaderFields(streamReader);

            // The body is read only after ParseHeaderFields has consumed the blank line, so it
            // starts at the first byte after the headers.
            var body = ParseBody(streamReader, headerFields);

            return CreateRequest(requestMethod, url, urlParameters, version, headerFields, body);
        }

        private void ParseRequestLine(string requestLine, out HttpRequestMethod requestMethod, out string url, out IPropertySet urlParameters, out Version version)
        {
            // A request line needs exactly three space-separated tokens, e.g. "GET /index.html?a=1
            // HTTP/1.1"; anything else raises FormatException.
            string[] splitLine = StringHelper.Split(requestLine, " ", false);
            if (splitLine.Length != 3)
            {
                throw new FormatException("Unexpected request line format.");
            }

            string rawRequestMethod = splitLine[0].Trim();
            requestMethod = ParseHttpRequestMethod(rawRequestMethod);

            string rawUrl = splitLine[1].Trim();
            urlParameters = Global.Core.Data.PropertySetFactory.CreatePropertySet("UrlParameters");

            // The path goes to url and the text after "?" holds the parameters; a URL without "?"
            // leaves the parameter text empty.
            string[] splitUrl = StringHelper.Split(rawUrl, "?", false);
            url = splitUrl[0].Trim();
            string rawUrlParameters = "";
            if (splitUrl.Length > 1)
            {
                rawUrlParameters = splitUrl[1].Trim();
            }
            // Parameters may be separated by "&" or ";". For example, "a=1;b" yields a="1", and b
            // gets "" because it has no second part.
            string[] splitUrlParameters = StringHelper.Split(rawUrlParameters, new string[] { "&", ";" });
            foreach (string splitUrlParameter in splitUrlParameters)
            {
                string[] parameter = StringHelper.Split(splitUrlParameter, "=", true);

                if (parameter.Length >= 1)
                {
                    string name = parameter[0].Trim();
                    string value = "";
                    if (parameter.Length > 1)
                    {
                        value = parameter[1].Trim();
                    }

                    var property = Global.Core.Data.PropertySetFactory.CreateProperty<string>(name, value, "");
                    urlParameters.Add(property);
                }
            }

            // The version token is the third one, e.g. "HTTP/1.1".
            string rawVersion = splitLine[2].Trim();
            version = ParseHttpVersion(rawVersion);
        }

        private HttpRequestMethod ParseHttpRequestMethod(string requestMethodString)
        {
            // The token is upper-cased before the lookup, so "get" and "GET" are looked up under
            // the same key.
            return _requestMethodDictionary[requestMethodString.ToUpper()];
        }

        private IHttpResponse ParseHttpResponse(StreamReader streamReader)
        {
            var statusLine = streamReader.ReadLine();
            Version version;
            HttpStatusCode statusCode;
            string statusMessage;
            ParseStatusLine(statusLine, out version, out statusCode, out statusMessage);

            var headerFields = ParseHeaderFields(streamReader);

            var body = ParseBody(streamReader, headerFields);

            return CreateResponse(statusCode, statusMessage, version, headerFields, body);
        }

        private void ParseStatusLine(string statusLine, out Version version, out HttpStatusCode httpStatusCode, out string statusMessage)
        {
            string[] splitLine = StringHelper.Split(statusLine, " ", false);
            // At least three tokens are needed because the reason phrase may contain spaces. A
            // status line with no phrase, such as "HTTP/1.1 204", is rejected.
            if (splitLine.Length < 3)
            {
                throw new FormatException("Unexpected status line format.");
            }

            string rawVersion = splitLine[0].Trim();
            version = ParseHttpVersion(rawVersion);

            string rawStatusCode = splitLine[1].Trim();
            httpStatusCode = ParseHttpStatusCode(rawStatusCode);

            // Rejoins every token after the code, so "HTTP/1.1 404 Not Found" gives the message
            // "Not Found".
            statusMessage = string.Join(" ", splitLine, 2, splitLine.Length - 2).Trim();
        }

        private HttpStatusCode ParseHttpStatusCode(string statusCodeString)
        {
            // The parsed integer is cast directly, so codes with no matching HttpStatusCode member
            // still pass through as numeric values.
            return (HttpStatusCode)ParseHelper.Int32Parse(statusCodeString, _culture);
        }

        private Version ParseHttpVersion(string versionString)
        {
            // Keeps the part after "/", e.g. "HTTP/1.1" becomes "1.1", which Version.Parse turns
            // into major 1, minor 1.
            string cleanVersionString = StringHelper.Split(versionString, "/", false)[1];
            return Version.Parse(cleanVersionString);
        }

        private IPropertySet ParseHeaderFields(StreamReader streamReader)
        {
            IPropertySet headerFields = Global.Core.Data.PropertySetFactory.CreatePropertySet("HeaderFields");

            string headerField = null;
            // The loop ends at the empty line that closes the headers, or at end of stream, where
            // ReadLine returns null.
            while (!string.IsNullOrEmpty(headerField = streamReader.ReadLine()))
            {
                // The line is split at the first colon, so in "Host: localhost:8080" the value
                // keeps its port. A line with no colon gives -1 here, and Substring then throws.
                int separatorIndex = headerField.IndexOf(':');

                string name = headerField.Substring(0, separatorIndex).Trim();
                string value = headerField.Substring(separatorIndex + 1).Trim();

                IProperty<string> property = Global.Core.Data.PropertySetFactory.CreateProperty<string>(name, value, "");
                headerFields.Add(property);
            }

            return headerFields;
        }

        /// <summary>
        /// A body with a Content-Length is read to that length, as the peer may keep the connection
        /// open for the answer; without one it is read to the end of the stream.
        /// </summary>
        private string ParseBody(StreamReader streamReader, IPropertySet headerFields)
        {
            string body = "";
            try
            {
                if (headerFields != null && headerFields.Contains("Content-Length"))
                {
                    // Content-Length counts bytes, so each decoded character is charged its
                    // encoded byte size. In UTF-8, "é" uses up 2 of the remaining bytes and "a"
                    // uses 1.
                    int remainingBytes = ParseHelper.Int32Parse(headerFields["Content-Length"].Value as string, _culture);
                    int current;
                    // The loop stops once the declared length is used up or Read returns -1 at end
                    // of stream, whichever comes first.
                    while (remainingBytes > 0 && (current = streamReader.Read()) >= 0)
                    {
                        body += (char)current;
                        remainingBytes -= streamReader.CurrentEncoding.GetByteCount(new[] { (char)current });
                    }
                    return body;
                }
                // With no Content-Length, lines are read until the stream ends. Each line is
                // rejoined with Environment.NewLine, so the original line endings are replaced and
                // a final newline is always added.
                while (!streamReader.EndOfStream)
                {
                    var current = streamReader.ReadLine();
                    body += string.Format("{0}{1}", current, Environment.NewLine);
                }
            }
            catch (IOException)
            {

            }

            // An IOException during reading is swallowed, and whatever body text was read so far
            // is returned.
            return body;
        }
    }
}
