using GARDETOR.Common.Core;

using System.Dynamic;
using System.Runtime.CompilerServices;

namespace GARDETOR.Global
{
    /// <summary>
    /// Networking global, providing a common location for accessing networking related functionality.
    /// </summary>
    public static class Networking
    {
        /// <summary>
        /// Http.
        /// </summary>
        public static GARDETOR.Common.Networking.IEnvironmentHttp Http { get; set; } = null;
    }
}
