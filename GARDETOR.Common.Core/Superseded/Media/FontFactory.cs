/*
 * Creates font descriptions by passing the family name, size, style, weight and stretch unchanged
 * to the Font constructor, without any validation.
 */
using Core = GARDETOR.Common.Core;

namespace GARDETOR.Common.Core.Media
{
    internal class FontFactory : Core.Media.IFontFactory
    {
        public Core.Media.IFont Create(string familyName, double size, Core.Media.FontStyle style, Core.Media.FontWeight weight, Core.Media.FontStretch stretch)
        {
            return new Core.Media.Font(familyName, size, style, weight, stretch);
        }
    }
}
