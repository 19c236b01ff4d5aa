namespace GARDETOR.Common.Networking.Http
{
    /// <summary>
    /// Http request method. https://tools.ietf.org/html/rfc2616
    /// </summary>
    public enum HttpRequestMethod
    {
        /// <summary>
        /// Not known.
        /// </summary>
        Unknown,

        /// <summary>
        /// Options.
        /// </summary>
        Options,

        /// <summary>
        /// Get.
        /// </summary>
        Get,

        /// <summary>
        /// Head.
        /// </summary>
        Head,

        /// <summary>
        /// Post.
        /// </summary>
        Post,

        /// <summary>
        /// Put.
        /// </summary>
        Put,

        /// <summary>
        /// Delete.
        /// </summary>
        Delete,

        /// <summary>
        /// Trace.
        /// </summary>
        Trace,

        /// <summary>
        /// Connect.
        /// </summary>
        Connect,
    }
}
