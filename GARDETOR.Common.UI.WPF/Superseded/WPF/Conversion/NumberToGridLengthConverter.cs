using System;
using System.Windows;
using System.Windows.Data;
using System.Globalization;

namespace GARDETOR.Common.UI.WPF.Conversion {

    /// <summary>
    /// Converter that converts from a number to a GridLength
    /// </summary>
    public class NumberToGridLengthConverter : IValueConverter {
        /// <summary>
        /// A single converter instance is kept for the converter's lifetime and reused on every
        /// call.
        /// </summary>
        private GridLengthConverter _gridLengthConverter = new GridLengthConverter();

        /// <summary>
        /// Convert a value to a GridLength
        /// </summary>
        /// <param name="value">Value to be converted</param>
        /// <param name="targetType">Target type</param>
        /// <param name="parameter">Additional parameter</param>
        /// <param name="culture">Culture info</param>
        /// <returns>Converted value (a GridLength)</returns>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture) {
            // The culture argument is ignored, so a string value is parsed with the converter's
            // default culture handling; a number such as 100 becomes a pixel GridLength.
            return _gridLengthConverter.ConvertFrom(value);
        }
        /// <summary>
        /// Convert a value back (from a GridLength to a number)
        /// </summary>
        /// <param name="value">Value to be converted</param>
        /// <param name="targetType">Target type</param>
        /// <param name="parameter">Additional parameter</param>
        /// <param name="culture">Culture info</param>
        /// <returns>Converted value (a number)</returns>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) {
            // A GridLength going to a numeric target yields its Value; anything else is handed to
            // GridLengthConverter.
            if (value is GridLength && targetType != typeof(string) && typeof(IConvertible).IsAssignableFrom(targetType)) {
                return System.Convert.ChangeType(((GridLength)value).Value, targetType, culture);
            }
            return _gridLengthConverter.ConvertTo(value, targetType);
        }
    }
}
