/*
 * Base for request and response messages. It stores the version, header fields and body, which are
 * fixed after construction, and supplies the text helpers both subclasses use. Each subclass
 * writes its own start line, then the HeaderFieldsToString output, then a blank line before the
 * body.
 */
using System;

using GARDETOR.Common.Core.Data;

using System.Dynamic;
using System.Runtime.CompilerServices;

namespace GARDETOR.Common.Networking.Http
{
    /// <summary>
    /// Abstract class of a HTTP message.
    /// </summary>
    abstract class AHttpMessage : IHttpMessage
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="version"></param>
        /// <param name="headerFields"></param>
        /// <param name="body"></param>
        public AHttpMessage(Version version, IPropertySet headerFields, string body)
        {
            Version = version;
            HeaderFields = headerFields;
            Body = body;
        }

        /// <summary>
        /// Message body.
        /// </summary>
        public string Body { get; }

        /// <summary>
        /// Header fields.
        /// </summary>
        public IPropertySet HeaderFields { get; }
        
        /// <summary>
        /// Version.
        /// </summary>
        public Version Version { get; }

        /// <summary>
        /// Converts the 'header fields' to a string.
        /// </summary>
        /// <param name="message"></param>
        /// <returns></returns>
        protected string HeaderFieldsToString(IHttpMessage message)
        {
            string headerFieldsString = "";
            // Each header becomes one "Name: Value" line ending in Environment.NewLine; an empty
            // set yields an empty string, so the caller's extra newline alone marks the end of the
            // headers.
            foreach (IProperty property in message.HeaderFields)
            {
                string headerField = string.Format("{0}: {1}", property.Name, property.Value);
                headerFieldsString += string.Format("{0}{1}", headerField, Environment.NewLine);
            }
            return headerFieldsString;
        }

        /// <summary>
        /// Converts the 'version' to a string.
        /// </summary>
        /// <param name="message"></param>
        /// <returns></returns>
        protected string VersionToString(IHttpMessage message)
        {
            // ToString(2) keeps only the major and minor numbers, so version 1.1 gives "HTTP/1.1"
            // even if build or revision are set.
            return string.Format("HTTP/{0}", message.Version.ToString(2));
        }
        
    }
}
