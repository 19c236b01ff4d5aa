using GARDETOR.Common.Core.Data;
using System;

namespace GARDETOR.Common.Networking.Http
{
    /// <summary>
    /// Definition of a message of the Http protocol.
    /// </summary>
    public interface IHttpMessage
    {
        /// <summary>
        /// The body of the message.
        /// </summary>
        String Body { get; }

        /// <summary>
        /// Header fields of an message which gives informaiton about
        /// the content of the request or response.
        /// </summary>
        IPropertySet HeaderFields { get; }

        /// <summary>
        /// The Http version used.
        /// </summary>
        Version Version { get; }
    }
}
