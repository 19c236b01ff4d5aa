/*
 * Builds a new Color on every call, returned as IColor.
 */
namespace GARDETOR.Common.Core.Media {
    public class ColorFactory : IColorFactory {
        #region IColorFactory Members

        public IColor Create(byte red, byte green, byte blue, byte alpha) {
            return new Color(red, green, blue, alpha);
        }

        #endregion
    }
}
