/*
 * Environment section for colour, font and image factories; only the image factory is read-only.
 */
using GARDETOR.Common.Core;
using GARDETOR.Common.Core.Media;

namespace GARDETOR.Common.Core
{
    public interface IEnvironmentMedia
    {
        IColorFactory ColorFactory { get; set; }
        IFontFactory FontFactory { get; set; }
        IImageFactory ImageFactory { get; }
    }
}
