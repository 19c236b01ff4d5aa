/*
 * Holds a mutable RGBA color as four byte channels, each 0 to 255, set by the constructor and
 * changeable afterwards.
 */
namespace GARDETOR.Common.Core.Media {
    public class Color : IColor {
        #region Konstruktoren

        public Color(byte red, byte green, byte blue, byte alpha) {
            this.Red = red;
            this.Green = green;
            this.Blue = blue;
            this.Alpha = alpha;
        }

        #endregion /Konstruktoren

        public byte Alpha { get; set; }

        public byte Blue { get; set; }

        public byte Green { get; set; }

        public byte Red { get; set; }
    }
}
