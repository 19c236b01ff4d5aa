using GARDETOR.Common.Core.Media;

namespace GARDETOR.Common.GIS.Media.Symbolization
{
    /// <summary>
    /// Base interface for a text symbol.
    /// </summary>
    public interface ISymbolText : ISymbolMarker
    {
        #region Properties

        /// <summary>
        /// Font options for the text.
        /// </summary>
        IFont Font { get; set; }

        /// <summary>
        /// Alignment of the text in the horizontal direction.
        /// </summary>
        HorizontalTextAlignment HorizontalTextAlignment { get; set; }

        /// <summary>
        /// Text that will be rendered.
        /// </summary>
        IText Text { get; set; }

        /// <summary>
        /// True to write the text from right to left, else false.
        /// </summary>
        bool RightToLeft { get; set; }

        /// <summary>
        /// The position of the baseline relative to the height of the text.
        /// </summary>
        VerticalTextAlignment VerticalTextAlignment { get; set; }

        #endregion
    }
}
