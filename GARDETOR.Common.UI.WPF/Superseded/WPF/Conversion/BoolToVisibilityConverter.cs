using System;
using System.Windows;
using System.Windows.Data;
using System.Globalization;

namespace GARDETOR.Common.UI.WPF.Conversion {

    /// <summary>
    /// Converter to convert a Boolean to a Visibility, to set the visibility of an UI element.
    /// </summary>
    public class BoolToVisibilityConverter : IValueConverter {

        private bool _useCollapsedAsFalseValue;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <remarks>
        /// False value is converted to Visibility.Hidden
        /// </remarks>
        public BoolToVisibilityConverter() : this(false) { }
        /// <summary>
        /// Internal constructor
        /// </summary>
        /// <param name="useCollapsedAsFalseValue">Indicates what is the behavior when the arguments supplied to the convert method are false.
        /// If True, the resulting value is going to be Visibility.Collapsed; if false, it's going to be Visibility.Hidden</param>
        internal BoolToVisibilityConverter(bool useCollapsedAsFalseValue) {
            _useCollapsedAsFalseValue = useCollapsedAsFalseValue;
        }

        /// <summary>
        /// Convert a value to another value, given parameter, target type, and culture info
        /// </summary>
        /// <param name="value">Value to be converted</param>
        /// <param name="targetType">Target type</param>
        /// <param name="parameter">Additional parameter</param>
        /// <param name="culture">Culture info</param>
        /// <returns>Converted value</returns>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture) {
            // A null or non-bool value gives a null bool?, so it falls through to the false
            // branch.
            bool? val = value as bool?;
            if (val.HasValue && val.Value)
                return Visibility.Visible;
            else {
                // Collapsed also frees the element's layout space, while Hidden keeps that space
                // reserved.
                if (_useCollapsedAsFalseValue)
                    return Visibility.Collapsed;
                return Visibility.Hidden;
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
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) {
            // Both Hidden and Collapsed map back to false, so the round trip loses which of the
            // two was used.
            Visibility? val = value as Visibility?;
            if (val.HasValue && val.Value == Visibility.Visible)
                return true;
            else
                return false;
        }
    }
}
