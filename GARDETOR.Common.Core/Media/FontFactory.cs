/*
 * Returns a new immutable Font per call, passing all five arguments through unchanged, so callers
 * depend only on IFont.
 */
namespace GARDETOR.Common.Core.Media {
    public class FontFactory : IFontFactory {
        #region IFontFactory Member

        public IFont Create(string familyName, double size, FontStyle style, FontWeight weight, FontStretch stretch) {
			return new Font(familyName, size, style, weight, stretch);
        }

        #endregion
    }
}
