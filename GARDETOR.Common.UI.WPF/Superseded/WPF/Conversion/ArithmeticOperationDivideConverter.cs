using System;
using System.Windows.Data;

namespace GARDETOR.Common.UI.WPF.Conversion
{
    /// <summary>
    /// A arithemtic operation divide value converter.
    /// </summary>
    public class ArithmeticOperationDivideConverter : IValueConverter
    {
        /// <summary>
        /// Converted to the target type on every call; 2 by default, so the value is halved.
        /// </summary>
        private object _divisor = 2;

        /// <summary>
        /// Divisor for the convert operation.
        /// </summary>
        public object Divisor
        {
            get { return _divisor; }
            set { _divisor = value; }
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
            if (targetType.Equals(typeof(double)))
            {
                // Floating division by zero gives infinity or NaN instead of throwing. Example: 10
                // / 2 gives 5.0.
                return System.Convert.ToDouble(value) / System.Convert.ToDouble(Divisor);
            }
            else if (targetType.Equals(typeof(decimal)))
            {
                // A decimal divisor of zero throws DivideByZeroException.
                return System.Convert.ToDecimal(value) / System.Convert.ToDecimal(Divisor);
            }
            else if (targetType.Equals(typeof(float)))
            {
                return System.Convert.ToSingle(value) / System.Convert.ToSingle(Divisor);
            }
            else if (targetType.Equals(typeof(int)))
            {
                // Integer division truncates toward zero: 7 / 2 gives 3 and -7 / 2 gives -3. A
                // divisor of zero throws.
                return System.Convert.ToInt32(value) / System.Convert.ToInt32(Divisor);
            }
            else if (targetType.Equals(typeof(long)))
            {
                return System.Convert.ToInt64(value) / System.Convert.ToInt64(Divisor);
            }
            else if (targetType.Equals(typeof(short)))
            {
                // short operands are promoted to int, so the quotient is cast back to short.
                return (short)(System.Convert.ToInt16(value) / System.Convert.ToInt16(Divisor));
            }
            else if (targetType.Equals(typeof(uint)))
            {
                return System.Convert.ToUInt32(value) / System.Convert.ToUInt32(Divisor);
            }
            else if (targetType.Equals(typeof(ulong)))
            {
                return System.Convert.ToUInt64(value) / System.Convert.ToUInt64(Divisor);
            }
            else if (targetType.Equals(typeof(ushort)))
            {
                // ushort operands are promoted too, so the quotient is cast back to ushort.
                return (ushort)(System.Convert.ToUInt16(value) / System.Convert.ToUInt16(Divisor));
            }
            else
            {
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
            // Dividing is one-way only; two-way bindings throw here.
            throw new NotSupportedException();
        }
    }
}
