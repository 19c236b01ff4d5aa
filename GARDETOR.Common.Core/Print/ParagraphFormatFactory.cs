/*
 * Static overloads that build an IParagraphFormat by filling a new ParagraphFormat through object
 * initialisers, each covering a different subset of settings. Anything an overload leaves out
 * keeps the class defaults: AutoHeight true, Width and Height -1, tab width 2, border style none,
 * and null fonts and colours. Because the initialisers run the property setters, a width or height
 * below 1 or a negative tab width throws Exception. Every overload sets Width, so paragraphWidth
 * must be at least 1 in all of them. BorderWidth is stored whatever order it is assigned in,
 * because its getter checks BorderStyle only when it is read.
 */
using GARDETOR.Common.Core.Media;

namespace GARDETOR.Common.Core.Print {
    public static class ParagraphFormatFactory {
        /// <summary>Creates a ParagraphFormat from the given parameters</summary>
        public static IParagraphFormat CreateParagraphFormat(bool autoHeight, int paragraphWidth, int paragraphHeight, int tabulatorWidth, IFont titleFont, IFont textFont, IColor backgroundColor, IColor borderColor, ParagraphFormatBorderStyleType borderStyle, int borderWidth, int marginLeft, int marginRight, int marginTop, int marginBottom, int paddingLeft, int paddingRight, int paddingTop, int paddingBottom) {
            // Fonts and colours are passed through as given, null included. Height goes through
            // its setter here, so paragraphHeight must be at least 1 even when autoHeight is true.
            return new ParagraphFormat() {
                AutoHeight = autoHeight,
                Width = paragraphWidth,
                Height = paragraphHeight,
                TabulatorWidth = tabulatorWidth, 
                TitleFont = titleFont,
                TextFont = textFont,
                BackgroundColor = backgroundColor,
                BorderColor = borderColor,
                BorderStyle = borderStyle,
                BorderWidth = borderWidth,
                MarginLeft = marginLeft,
                MarginRight = marginRight,
                MarginTop = marginTop,
                MarginBottom = marginBottom,
                PaddingLeft = paddingLeft,
                PaddingRight = paddingRight,
                PaddingTop = paddingTop,
                PaddingBottom = paddingBottom
            };
        }

        /// <summary>Creates a ParagraphFormat from the given parameters</summary>
        public static IParagraphFormat CreateParagraphFormat(bool autoHeight, int paragraphWidth, int paragraphHeight, int tabulatorWidth, ParagraphFormatBorderStyleType borderStyle, int borderWidth, int marginLeft, int marginRight, int marginTop, int marginBottom, int paddingLeft, int paddingRight, int paddingTop, int paddingBottom) {
            // Same as the full overload except that fonts and colours are not assigned and stay
            // null, so callers needing them must set them on the result.
            return new ParagraphFormat() {
                AutoHeight = autoHeight,
                Width = paragraphWidth,
                Height = paragraphHeight,
                TabulatorWidth = tabulatorWidth, 
                BorderStyle = borderStyle,
                BorderWidth = borderWidth,
                MarginLeft = marginLeft,
                MarginRight = marginRight,
                MarginTop = marginTop,
                MarginBottom = marginBottom,
                PaddingLeft = paddingLeft,
                PaddingRight = paddingRight,
                PaddingTop = paddingTop,
                PaddingBottom = paddingBottom
            };
        }

        /// <summary>Creates a ParagraphFormat from the given parameters</summary>
        public static IParagraphFormat CreateParagraphFormat(int paragraphWidth, int tabulatorWidth, ParagraphFormatBorderStyleType borderStyle, int borderWidth, int marginLeft, int marginRight, int marginTop, int marginBottom, int paddingLeft, int paddingRight, int paddingTop, int paddingBottom) {
            // Height is not assigned and stays -1, AutoHeight stays true, and fonts and colours
            // stay null.
            return new ParagraphFormat() {
                Width = paragraphWidth,
                TabulatorWidth = tabulatorWidth, 
                BorderStyle = borderStyle,
                BorderWidth = borderWidth,
                MarginLeft = marginLeft,
                MarginRight = marginRight,
                MarginTop = marginTop,
                MarginBottom = marginBottom,
                PaddingLeft = paddingLeft,
                PaddingRight = paddingRight,
                PaddingTop = paddingTop,
                PaddingBottom = paddingBottom
            };
        }

        /// <summary>Creates a ParagraphFormat from the given parameters</summary>
        public static IParagraphFormat CreateParagraphFormat(int paragraphWidth, ParagraphFormatBorderStyleType borderStyle, int borderWidth, int marginLeft, int marginRight, int marginTop, int marginBottom, int paddingLeft, int paddingRight, int paddingTop, int paddingBottom) {
            // Tab width stays 2 and Height -1. Example: Width 200, style none and border 3 read
            // back as BorderWidth 0, so with margins 10 and 10 GlobalWidth is 220.
            return new ParagraphFormat() {
                Width = paragraphWidth,
                BorderStyle = borderStyle,
                BorderWidth = borderWidth,
                MarginLeft = marginLeft,
                MarginRight = marginRight,
                MarginTop = marginTop,
                MarginBottom = marginBottom,
                PaddingLeft = paddingLeft,
                PaddingRight = paddingRight,
                PaddingTop = paddingTop,
                PaddingBottom = paddingBottom
            };
        }

        /// <summary>Creates a ParagraphFormat from the given parameters</summary>
        public static IParagraphFormat CreateParagraphFormat(int paragraphWidth, int marginLeft, int marginRight, int marginTop, int marginBottom, int paddingLeft, int paddingRight, int paddingTop, int paddingBottom) {
            // No border arguments, so the style stays none and BorderWidth reads 0; GlobalWidth is
            // Width plus the two side margins, e.g. 200 + 10 + 10 = 220.
            return new ParagraphFormat() {
                Width = paragraphWidth,
                MarginLeft = marginLeft,
                MarginRight = marginRight,
                MarginTop = marginTop,
                MarginBottom = marginBottom,
                PaddingLeft = paddingLeft,
                PaddingRight = paddingRight,
                PaddingTop = paddingTop,
                PaddingBottom = paddingBottom
            };
        }

        /// <summary>Creates a ParagraphFormat from the given parameters</summary>
        public static IParagraphFormat CreateParagraphFormat(int paragraphWidth, ParagraphFormatBorderStyleType borderStyle, int borderWidth) {
            // Margins and padding stay 0, so InnerWidth equals Width, and GlobalWidth is Width
            // plus twice the border width unless the style is none.
            return new ParagraphFormat() {
                Width = paragraphWidth,
                BorderStyle = borderStyle,
                BorderWidth = borderWidth
            };
        }

        /// <summary>Creates a ParagraphFormat from the given parameters</summary>
        public static IParagraphFormat CreateParagraphFormat(int paragraphWidth) {
            // Every other setting keeps its class default, so the result has no border, margins or
            // padding, a tab width of 2 and Height -1.
            return new ParagraphFormat() {
                Width = paragraphWidth
            };
        }
    }
}
