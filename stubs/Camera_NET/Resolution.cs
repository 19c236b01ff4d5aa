// Stand-in for Camera_NET.Resolution and Camera_NET.ResolutionList: a capture resolution of a camera.
using System.Collections.Generic;

namespace Camera_NET
{
    /// <summary>
    /// A capture resolution in pixels.
    /// </summary>
    public class Resolution
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="Resolution"/> class.
        /// </summary>
        /// <param name="width">Width in pixels.</param>
        /// <param name="height">Height in pixels.</param>
        public Resolution(int width, int height)
        {
            Width = width;
            Height = height;
        }

        /// <summary>
        /// Gets the width in pixels.
        /// </summary>
        public int Width { get; private set; }

        /// <summary>
        /// Gets the height in pixels.
        /// </summary>
        public int Height { get; private set; }
    }

    /// <summary>
    /// The resolutions a camera offers.
    /// </summary>
    public class ResolutionList : List<Resolution>
    {
    }
}
