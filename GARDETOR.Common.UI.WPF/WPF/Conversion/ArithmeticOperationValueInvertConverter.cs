using System.Windows;
using System.Windows.Data;

namespace GARDETOR.Common.UI.WPF.Conversion
{
    /// <summary>
    /// A arithmetic operation value invert value converter.
    /// </summary>
    public class ArithmeticOperationValueInvertConverter : IValueConverter
    {
        /// <summary>
        /// Converts a value.
        /// </summary>
        /// <param name="value">The value produced by the binding source.</param>
        /// <param name="targetType">The type of the binding target property.</param>
        /// <param name="parameter">The converter parameter to use.</param>
        /// <param name="culture">The culture to use in the converter.</param>
        /// <returns>A converted value. If the method returns null, the valid null value is used.</returns>
        public object Convert(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // GridLength keeps only the value; the unit falls back to pixels, so a star or auto
            // length becomes a pixel length.
            if (value is GridLength)
            {
                return new GridLength(((GridLength)value).Value * -1);
            }
            else if (value is double)
            {
                // Example: 12.5 becomes -12.5.
                return (double)value * -1;
            }
            else if (value is int)
            {
                // int.MinValue times -1 overflows back to int.MinValue without checked arithmetic.
                return (int)value * -1;
            }
            else
            {
                // Any other type, null included, throws.
                throw new System.NotImplementedException();
            }
        }

        /// <summary>
        /// Converts a value.
        /// </summary>
        /// <param name="value">The value that is produced by the binding target.</param>
        /// <param name="targetType">The type to convert to.</param>
        /// <param name="parameter">The converter parameter to use.</param>
        /// <param name="culture">The culture to use in the converter.</param>
        /// <returns>A converted value. If the method returns null, the valid null value is used.</returns>
        public object ConvertBack(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Negating twice gives back the original value, so converting back reuses Convert.
            return this.Convert(value, targetType, parameter, culture);
        }
    }
}
