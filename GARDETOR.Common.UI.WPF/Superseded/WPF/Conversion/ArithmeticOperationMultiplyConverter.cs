using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace GARDETOR.Common.UI.WPF.Conversion {
    /// <summary>
    /// Converter to convert a numeric value in its correspondant value multiplied by another number
    /// </summary>
    public class ArithmeticOperationMultiplyConverter : IValueConverter {

        /// <summary>
        /// Defaults to the boxed int 2, so an instance used without setting Multiplier doubles the
        /// value, for example 7.5 becomes 15.0 when the target is double.
        /// </summary>
        private object _multiplier = 2;
        /// <summary>
        /// Multiplier
        /// </summary>
        public object Multiplier {
            get { return _multiplier; }
            set { _multiplier = value; }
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
            // The bound target type, not the runtime type of the value, picks the arithmetic, so a
            // string "3" bound to an int target with the default multiplier yields 6.
            if (targetType.Equals(typeof(double)))
                return System.Convert.ToDouble(value) * System.Convert.ToDouble(Multiplier);

            if (targetType.Equals(typeof(decimal)))
                return System.Convert.ToDecimal(value) * System.Convert.ToDecimal(Multiplier);

            if (targetType.Equals(typeof(float)))
                return System.Convert.ToSingle(value) * System.Convert.ToSingle(Multiplier);

            // Integer products are computed unchecked, so a result beyond the range of int wraps
            // around silently instead of throwing.
            if (targetType.Equals(typeof(int)))
                return System.Convert.ToInt32(value) * System.Convert.ToInt32(Multiplier);

            if (targetType.Equals(typeof(long)))
                return System.Convert.ToInt64(value) * System.Convert.ToInt64(Multiplier);

            // Multiplying two shorts yields an int in C#, so the product is cast back to short.
            if (targetType.Equals(typeof(short)))
                return (short)(System.Convert.ToInt16(value) * System.Convert.ToInt16(Multiplier));

            if (targetType.Equals(typeof(uint)))
                return System.Convert.ToUInt32(value) * System.Convert.ToUInt32(Multiplier);

            if (targetType.Equals(typeof(ulong)))
                return System.Convert.ToUInt64(value) * System.Convert.ToUInt64(Multiplier);

            // Like short, the ushort product is promoted to int, so it is cast back to ushort.
            if (targetType.Equals(typeof(ushort)))
                return (ushort)(System.Convert.ToUInt16(value) * System.Convert.ToUInt16(Multiplier));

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
        /// <exception cref="NotSupportedException">As there's no way of calculating a divisor from the value and the multiplier, this conversion
        /// is not possible and, therefore not supported.</exception>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) {
            throw new NotSupportedException();
        }
    }
}
