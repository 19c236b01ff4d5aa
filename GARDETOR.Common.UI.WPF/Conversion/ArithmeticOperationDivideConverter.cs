/*
 * Divides a bound value in a one-way WPF binding, and the binding's target type is the numeric
 * type of the quotient. Convert takes the divisor from the converter parameter, or else from
 * Divisor, and converts both operands before dividing. ConvertBack always throws.
 */
using System;
using System.Globalization;
using System.Windows.Data;



namespace GARDETOR.Common.UI.Conversion
{
   /// <summary>
   /// One-way converter dividing the bound value by a divisor chosen the same way as the other
   /// arithmetic converters.
   /// </summary>
   public class ArithmeticOperationDivideConverter : IValueConverter
   {
      public object Divisor
      {
         get { return _divisor; }
         set { _divisor = value; }
      }

      public virtual object Convert(object value, Type targetType, object parameter, CultureInfo culture)
      {
         object divisor = parameter;
         // Divisor defaults to 2 when no parameter is supplied.
         if (divisor is null)
            divisor = Divisor;

         // Integer targets truncate toward zero, so 7 divided by 2 gives 3 for int but 3.5 for
         // double. A zero divisor throws DivideByZeroException in the integer and decimal
         // branches, and gives infinity or NaN for double and float.
         if (targetType.Equals(typeof(double)))
            return System.Convert.ToDouble(value) / System.Convert.ToDouble(divisor, culture);
         else if (targetType.Equals(typeof(decimal)))
            return System.Convert.ToDecimal(value) / System.Convert.ToDecimal(divisor, culture);
         else if (targetType.Equals(typeof(float)))
            return System.Convert.ToSingle(value) / System.Convert.ToSingle(divisor, culture);
         else if (targetType.Equals(typeof(int)))
            return System.Convert.ToInt32(value) / System.Convert.ToInt32(divisor, culture);
         else if (targetType.Equals(typeof(long)))
            return System.Convert.ToInt64(value) / System.Convert.ToInt64(divisor, culture);
         else if (targetType.Equals(typeof(short)))
            return (short)(System.Convert.ToInt16(value) / System.Convert.ToInt16(divisor, culture));
         else if (targetType.Equals(typeof(uint)))
            return System.Convert.ToUInt32(value) / System.Convert.ToUInt32(divisor, culture);
         else if (targetType.Equals(typeof(ulong)))
            return System.Convert.ToUInt64(value) / System.Convert.ToUInt64(divisor, culture);
         else if (targetType.Equals(typeof(ushort)))
            return (ushort)(System.Convert.ToUInt16(value) / System.Convert.ToUInt16(divisor, culture));
         else
            throw new NotSupportedException();
      }

      public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
      {
         // No reverse conversion is offered, so bindings that use this converter must be one-way.
         throw new NotSupportedException();
      }

      /// <summary>
      /// This is a boxed int 2; the branch for the target type converts it, so it serves any
      /// numeric target.
      /// </summary>
      private object _divisor = 2;
   }
}
