/*
 * Layout and styling for a paragraph: a settable size with an AutoHeight switch, read-only global,
 * inner and tabulator sizes, fonts for title and text, a background colour, border width, colour
 * and style, and four margins plus four paddings.
 */
using GARDETOR.Common.Core.Media;

namespace GARDETOR.Common.Core.Print
{
    public interface IParagraphFormat
    {
        bool AutoHeight { get; set; }

        int Width { get; set; }
        int Height { get; set; }

        /// <summary>
        /// Global and inner sizes have getters only, so they cannot be set directly like Width and
        /// Height.
        /// </summary>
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

        // These margins are between border and content
        int PaddingLeft { get; set; }
        int PaddingRight { get; set; }
        int PaddingBottom { get; set; }
        int PaddingTop { get; set; }
    }
}
