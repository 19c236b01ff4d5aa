/*
 * Declares the layout settings for a paragraph: size, fonts, background, border, margins and
 * padding. Only AutoHeight, Width and Height can be set. The global, inner and tabulator sizes
 * have only getters, so an implementation must work them out from the settable values.
 */
using GARDETOR.Common.Core.Media;

namespace GARDETOR.Common.Core.Text
{
    public interface IParagraphFormat
    {
        bool AutoHeight { get; set; }
        int Width { get; set; }
        int Height { get; set; }
        int GlobalWidth { get; }
        int GlobalHeight { get; }
        int InnerWidth { get; }
        int InnerHeight { get; }
        int TabulatorWidth { get; }
        IFont TitleFont { get; set; }
        IFont TextFont { get; set; }
        IColor BackgroundColor { get; set; }
        int BorderWidth { get; set; }
        IColor BorderColor { get; set; }
        ParagraphFormatBorderStyleType BorderStyle { get; set; }
        int MarginLeft { get; set; }
        int MarginRight { get; set; }
        int MarginBottom { get; set; }
        int MarginTop { get; set; }
        int PaddingLeft { get; set; }
        int PaddingRight { get; set; }
        int PaddingBottom { get; set; }
        /// <summary>
        /// Padding follows margins, and each has its own left, right, bottom and top value.
        /// </summary>
        int PaddingTop { get; set; }
    }
}
