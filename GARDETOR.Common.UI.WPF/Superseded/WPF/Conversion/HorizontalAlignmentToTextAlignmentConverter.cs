using System;
using System.Windows;
using System.Windows.Data;
using System.Globalization;

namespace GARDETOR.Common.UI.WPF.Conversion {
    /// <summary>
    /// Converter a Horizontal alignment to a Text alignment
    /// </summary>
    public class HorizontalAlignmentToTextAlignmentConverter : IValueConverter {
        /// <summary>
        /// Convert a value to another value, given parameter, target type, and culture info
        /// </summary>
        /// <param name="value">Value to be converted</param>
        /// <param name="targetType">Target type</param>
        /// <param name="parameter">Additional parameter</param>
        /// <param name="culture">Culture info</param>
        /// <returns>Converted value</returns>
        /// <exception cref="NotImplementedException">If the argument passed doesn't match with any possible alignment</exception>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture) {
            // The unboxing cast throws InvalidCastException for null or for any value that is not
            // a HorizontalAlignment.
            switch ((HorizontalAlignment)value) {
                case HorizontalAlignment.Center:
                    return TextAlignment.Center;
                case HorizontalAlignment.Left:
                    return TextAlignment.Left;
                case HorizontalAlignment.Right:
                    return TextAlignment.Right;
                // Stretch has no exact text equivalent; Justify is used so that the Stretch to
                // Justify pair survives a round trip in ConvertBack.
                case HorizontalAlignment.Stretch:
                    return TextAlignment.Justify;
                default:
                    throw new NotImplementedException();
            }
        }
        /// <summary>
        /// Convert a value back
        /// </summary>
        /// <param name="value">Value to be converted</param>
        /// <param name="targetType">Target type</param>
        /// <param name="parameter">Additional parameter</param>
        /// <param name="culture">Culture info</param>
        /// <returns>Converted value</returns>
        /// <exception cref="NotImplementedException">If the argument passed doesn't match with any possible alignment</exception>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) {
            // The unboxing cast throws InvalidCastException for null or for any value that is not
            // a TextAlignment.
            switch ((TextAlignment)value) {
                case TextAlignment.Center:
                    return HorizontalAlignment.Center;
                case TextAlignment.Left:
                    return HorizontalAlignment.Left;
                case TextAlignment.Right:
                    return HorizontalAlignment.Right;
                case TextAlignment.Justify:
                    return HorizontalAlignment.Stretch;
                default:
                    // TextAlignment values other than the four listed above have no
                    // HorizontalAlignment equivalent, so they throw.
                    throw new NotImplementedException();
            }
        }
    }
}
