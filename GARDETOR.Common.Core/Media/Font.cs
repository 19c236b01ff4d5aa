/*
 * Holds an immutable font description: family, size, style, weight and stretch are fixed in the
 * constructor and exposed through getter-only properties.
 */
namespace GARDETOR.Common.Core.Media {
    public class Font : IFont {
        #region Konstruktoren

        /// <summary>
        /// No argument is checked, so a null family name or negative size is kept as given.
        /// </summary>
        public Font(string familyName, double size, FontStyle style, FontWeight weight, FontStretch stretch) {
            this.FamilyName = familyName;
            this.Size = size;
            this.Style = style;
            this.Weight = weight;
            this.Stretch = stretch;
        }

        #endregion /Konstruktoren

        #region IFont Member

        public string FamilyName { get; }

        public double Size { get; }

        public FontStretch Stretch { get; }

        public FontStyle Style { get; }

        public FontWeight Weight { get; }

        #endregion
    }
}
