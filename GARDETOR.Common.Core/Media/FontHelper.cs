/*
 * Converts fonts both ways between the program's own font type (family, size as double, style,
 * weight, stretch) and System.Drawing.Font. Only italic and bold survive the round trip: weight
 * collapses to bold or normal, and stretch always comes back as Normal.
 */
using System;

using SDP = System.Drawing;

namespace GARDETOR.Common.Core.Media
{
    /// <summary>
    /// Hilfsklasse für Schriftarten.
    /// </summary>
    public class FontHelper
    {
        /// <summary>
        /// Wandelt GARDETOR Font zu System.Drawing.Font um.
        /// </summary>
        /// <param name="font">GARDETOR Font.</param>
        /// <returns>System.Drawing.Font.</returns>
        public static SDP.Font ConvertToDrawingFont(IFont font)
        {
            SDP.FontStyle fontStyle;

            // Italic is the only style tested, so every other style takes the non-italic branch.
            if (font.Style == FontStyle.Italic)
            {
                // Any weight at or above Bold counts as bold, so a heavier weight also becomes
                // Bold and lighter ones become regular.
                if (font.Weight >= FontWeight.Bold)
                    fontStyle = SDP.FontStyle.Italic | SDP.FontStyle.Bold;
                else
                    fontStyle = SDP.FontStyle.Italic;
            }
            else
            {
                if (font.Weight >= FontWeight.Bold)
                    fontStyle = SDP.FontStyle.Bold;
                else
                    fontStyle = SDP.FontStyle.Regular;
            }
            // The size is narrowed from double to float for System.Drawing.
            return new SDP.Font(font.FamilyName, Convert.ToSingle(font.Size), fontStyle);
        }

        /// <summary>
        /// Wandelt System.Drawing.Font zu GARDETOR-Font um.
        /// </summary>
        /// <param name="font">System.Drawing.Font.</param>
        /// <returns>GARDETOR Font.</returns>
        public static IFont ConvertFromDrawingFont(SDP.Font font)
        {
            // The flags are tested by masking because System.Drawing combines styles as bits:
            // Bold|Italic yields Italic here and Bold on the next line, while Underline and
            // Strikeout are dropped.
            FontStyle fontStyle = (font.Style & SDP.FontStyle.Italic) == SDP.FontStyle.Italic ? FontStyle.Italic : FontStyle.Normal;
            FontWeight fontWeight = (font.Style & SDP.FontStyle.Bold) == SDP.FontStyle.Bold ? FontWeight.Bold : FontWeight.Normal;
            // System.Drawing has no stretch, so Normal is the only value that can be produced.
            FontStretch stretch = FontStretch.Normal;

            return new Font(font.FontFamily.Name, Convert.ToDouble(font.Size), fontStyle, fontWeight, stretch);
        }
    }
}
