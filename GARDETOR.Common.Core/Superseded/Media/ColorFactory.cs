/*
 * Creates colour values by passing the four byte channels, each 0 to 255, unchanged to the Color
 * constructor.
 */
using Core = GARDETOR.Common.Core;

namespace GARDETOR.Common.Core.Media
{
    internal class ColorFactory : Core.Media.IColorFactory
    {
        public Core.Media.IColor Create(byte red, byte green, byte blue, byte alpha)
        {
            return new Core.Media.Color(red, green, blue, alpha);
        }
    }
}
