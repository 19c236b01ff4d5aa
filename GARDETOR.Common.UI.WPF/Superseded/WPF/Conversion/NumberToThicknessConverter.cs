using System;
using System.Windows;
using System.Windows.Data;
using System.Globalization;

namespace GARDETOR.Common.UI.WPF.Conversion {
    /// <summary>
    /// Converter for Thickness, even if one gives only a number as input
    /// </summary>
    public class NumberToThicknessConverter : IValueConverter {
        /// <summary>
        /// A single converter instance is kept for the converter's lifetime and reused on every
        /// call.
        /// </summary>
        private ThicknessConverter _thicknessConverter = new ThicknessConverter();

        /// <summary>
        /// Convert a value to a Thickness
        /// </summary>
        /// <param name="value">Value to be converted</param>
        /// <param name="targetType">Target type</param>
        /// <param name="parameter">Additional parameter</param>
        /// <param name="culture">Culture info</param>
        /// <returns>Converted value (a Thickness)</returns>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture) {
            // A single number such as 5 becomes a uniform Thickness of 5 on all four sides.
            return _thicknessConverter.ConvertFrom(value);
        }
        /// <summary>
        /// Convert a value back (from a thickness to a number)
        /// </summary>
        /// <param name="value">Value to be converted</param>
        /// <param name="targetType">Target type</param>
        /// <param name="parameter">Additional parameter</param>
        /// <param name="culture">Culture info</param>
        /// <returns>Converted value (a number)</returns>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) {
            // The value is handed to ThicknessConverter, which produces whatever targetType the
            // binding asks for.
            return _thicknessConverter.ConvertTo(value, targetType);
        }
    }
}
