using System;
using System.Windows.Data;

namespace GARDETOR.Common.UI.WPF.Conversion
{
    /// <summary>
    /// A arithmetic operation add value converter.
    /// </summary>
    public class ArithmeticOperationAddConverter : IValueConverter
    {
        /// <summary>
        /// Converted to the target type on every call, so any value System.Convert can read works;
        /// 0 by default.
        /// </summary>
        private object _summand = 0;

        /// <summary>
        /// Summand for the convert operation.
        /// </summary>
        public object Summand
        {
            get { return _summand; }
            set { _summand = value; }
        }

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
            // The type of the binding target, not of the value, decides the arithmetic. Example:
            // value "3" and Summand 2 give 5 for an int target.
            if (targetType.Equals(typeof(double)))
            {
                return System.Convert.ToDouble(value) + System.Convert.ToDouble(Summand);
            }
            else if (targetType.Equals(typeof(decimal)))
            {
                return System.Convert.ToDecimal(value) + System.Convert.ToDecimal(Summand);
            }
            else if (targetType.Equals(typeof(float)))
            {
                return System.Convert.ToSingle(value) + System.Convert.ToSingle(Summand);
            }
            else if (targetType.Equals(typeof(int)))
            {
                // Integer sums are unchecked; int.MaxValue plus 1 wraps to int.MinValue.
                return System.Convert.ToInt32(value) + System.Convert.ToInt32(Summand);
            }
            else if (targetType.Equals(typeof(long)))
            {
                return System.Convert.ToInt64(value) + System.Convert.ToInt64(Summand);
            }
            else if (targetType.Equals(typeof(short)))
            {
                // short operands are promoted, so the sum is cast back to short.
                return (short)(System.Convert.ToInt16(value) + System.Convert.ToInt16(Summand));
            }
            else if (targetType.Equals(typeof(uint)))
            {
                return System.Convert.ToUInt32(value) + System.Convert.ToUInt32(Summand);
            }
            else if (targetType.Equals(typeof(ulong)))
            {
                return System.Convert.ToUInt64(value) + System.Convert.ToUInt64(Summand);
            }
            else if (targetType.Equals(typeof(ushort)))
            {
                // ushort operands are promoted too, so the sum is cast back to ushort.
                return (ushort)(System.Convert.ToUInt16(value) + System.Convert.ToUInt16(Summand));
            }
            else
            {
                // Target types other than the listed numeric types throw.
                throw new NotSupportedException();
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
            // Adding is one-way only; two-way bindings throw here.
            throw new NotSupportedException();
        }
    }
}
