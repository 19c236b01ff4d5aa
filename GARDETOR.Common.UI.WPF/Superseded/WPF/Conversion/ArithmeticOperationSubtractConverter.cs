using System;
using System.Windows;
using System.Windows.Data;
using System.Globalization;

namespace GARDETOR.Common.UI.WPF.Conversion {
    /// <summary>
    /// Converter to convert a numeric value in its correspondant value subtracted by another number
    /// </summary>
    public class ArithmeticOperationSubtractConverter : IValueConverter {

        /// <summary>
        /// Defaults to the boxed int 0, so an unconfigured instance returns the value unchanged
        /// apart from the conversion to the target type.
        /// </summary>
        private object _subtrahend = 0;
        /// <summary>
        /// Subtrahend
        /// </summary>
        public object Subtrahend {
            get { return _subtrahend; }
            set { _subtrahend = value; }
        }

        /// <summary>
        /// Convert a value to another value, given parameter, target type, and culture info
        /// </summary>
        /// <param name="value">Value to be converted</param>
        /// <param name="targetType">Target type</param>
        /// <param name="parameter">Additional parameter</param>
        /// <param name="culture">Culture info</param>
        /// <returns>Converted value</returns>
        /// <exception cref="NotSupportedException">If any of the argument is not recognized properly</exception>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture) {
            // The target type chooses the arithmetic, so value 10 with Subtrahend 3 yields 7.0 for
            // a double target and 7 for an int target.
            if (targetType.Equals(typeof(double)))
                return System.Convert.ToDouble(value) - System.Convert.ToDouble(Subtrahend);

            if (targetType.Equals(typeof(decimal)))
                return System.Convert.ToDecimal(value) - System.Convert.ToDecimal(Subtrahend);

            if (targetType.Equals(typeof(float)))
                return System.Convert.ToSingle(value) - System.Convert.ToSingle(Subtrahend);

            if (targetType.Equals(typeof(int)))
                return System.Convert.ToInt32(value) - System.Convert.ToInt32(Subtrahend);

            if (targetType.Equals(typeof(long)))
                return System.Convert.ToInt64(value) - System.Convert.ToInt64(Subtrahend);

            // Subtracting two shorts yields an int in C#, so the difference is cast back to
            // short; the same is done for ushort below.
            if (targetType.Equals(typeof(short)))
                return (short)(System.Convert.ToInt16(value) - System.Convert.ToInt16(Subtrahend));

            // Unsigned subtraction is unchecked, so value 2 minus Subtrahend 3 wraps to 4294967295
            // instead of going negative.
            if (targetType.Equals(typeof(uint)))
                return System.Convert.ToUInt32(value) - System.Convert.ToUInt32(Subtrahend);

            if (targetType.Equals(typeof(ulong)))
                return System.Convert.ToUInt64(value) - System.Convert.ToUInt64(Subtrahend);

            if (targetType.Equals(typeof(ushort)))
                return (ushort)(System.Convert.ToUInt16(value) - System.Convert.ToUInt16(Subtrahend));

            // Any target type not listed above, including nullable numerics and object, ends up
            // here.
            throw new NotSupportedException();
        }
        /// <summary>
        /// Convert a value back
        /// </summary>
        /// <param name="value">Value to be converted</param>
        /// <param name="targetType">Target type</param>
        /// <param name="parameter">Additional parameter</param>
        /// <param name="culture">Culture info</param>
        /// <returns>Nothing, but it throws an exception</returns>
        /// <exception cref="NotSupportedException">As there's no way of calculating a minuend from the value and the subtrahend, this conversion
        /// is not possible and, therefore not supported.</exception>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) {
            throw new NotSupportedException();
        }
    }
}
