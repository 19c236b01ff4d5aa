using GARDETOR.Common.Core;
using GARDETOR.Common.Networking.Http;

namespace GARDETOR.Common.Networking
{
    /// <summary>
    /// Interface describing an environment for the use of IHttpFactory.
    /// </summary>
    public interface IEnvironmentHttp
    {
        /// <summary>
        /// Gets or sets the http factory.
        /// </summary>
        IHttpFactory HttpFactory { get; set; }
    }
}
