using GARDETOR.Common.Core.Media;
using System.Drawing;
using System.Windows.Media;

namespace GARDETOR.Common.Core.Media
{
    /// <summary>
    /// Hilfsklasse für Farben.
    /// </summary>
    public class ColorHelper
    {
        /// <summary>
        /// Wandelt System.Windows.Media.Color zu IColor um.
        /// </summary>
        /// <param name="color">System.Windows.Media.Color.</param>
        /// <returns>IColor.</returns>
        public static IColor ConvertFromWindowsMediaColor(System.Windows.Media.Color color)
        {
            // Component values are copied one to one, red, green, blue and alpha, each in the
            // range 0 to 255.
            return new Color(color.R, color.G, color.B, color.A);
        }

        /// <summary>
        /// Wandelt IColor zu System.Windows.Media.Color um.
        /// </summary>
        /// <param name="color">IColor.</param>
        /// <returns>System.Windows.Media.Color.</returns>
        public static System.Windows.Media.Color ConvertToWindowsMediaColor(IColor color)
        {
            // The order here is alpha first, matching FromArgb, whereas the constructor above
            // takes alpha last.
            return System.Windows.Media.Color.FromArgb(color.Alpha, color.Red, color.Green, color.Blue);
        }

        /// <summary>
        /// Wandelt System.Drawing.Color zu IColor um.
        /// </summary>
        /// <param name="color">System.Drawing.Color.</param>
        /// <returns>IColor.</returns>
        public static IColor ConvertFromDrawingColor(System.Drawing.Color color)
        {
            return new Color(color.R, color.G, color.B, color.A);
        }

        /// <summary>
        /// Wandelt IColor zu System.Drawing.Color um.
        /// </summary>
        /// <param name="color">IColor.</param>
        /// <returns>System.Drawing.Color.</returns>
        public static System.Drawing.Color ConvertToDrawingColor(IColor color)
        {
            return System.Drawing.Color.FromArgb(color.Alpha, color.Red, color.Green, color.Blue);
        }

        /// <summary>
        /// Erstellt eine Farbe von einem Farbename.
        /// </summary>
        /// <param name="colorName">Name der Farbe.</param>
        /// <returns>System.Drawing.Color.</returns>
        public static System.Drawing.Color ColorNameToDrawingColor(string colorName)
        {
            // An unknown name yields a colour with all components zero, not an exception.
            return System.Drawing.Color.FromName(colorName);
        }

    }
}
