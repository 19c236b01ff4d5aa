// Stand-in for Camera_NET.Camera: reads the resolutions of a DirectShow camera.
using System;
using System.Runtime.InteropServices.ComTypes;

namespace Camera_NET
{
    /// <summary>
    /// A DirectShow camera.
    /// </summary>
    public class Camera
    {
        /// <summary>
        /// Gets the resolutions of the camera given by its moniker. There is no DirectShow here, so no camera can be read.
        /// </summary>
        /// <param name="moniker">Moniker of the camera.</param>
        public static ResolutionList GetResolutionList(IMoniker moniker)
        {
            throw new NotSupportedException("DirectShow is not available: the camera cannot be read.");
        }
    }
}
