/*
 * Subtracts a number from a bound value in a one-way WPF binding, and the binding's target type is
 * the numeric type of the difference. Convert takes the operand from the converter parameter, or
 * else from Subtrahend, converts both operands and subtracts. It rejects any other target type,
 * and ConvertBack always throws.
 */
using System;
using System.Globalization;
using System.Windows.Data;



namespace GARDETOR.Common.UI.Conversion
{
   /// <summary>
   /// One-way converter subtracting a subtrahend; a parameter overrides Subtrahend, which defaults
   /// to 0.
   /// </summary>
   public class ArithmeticOperationSubtractConverter : IValueConverter
   {
      public object Subtrahend
      {
         get { return _subtrahend; }
         set { _subtrahend = value; }
      }

      /// <summary>
      /// In an unchecked context an unsigned difference wraps, so a uint value 3 minus 5 gives
      /// 4294967294. Short and ushort differences are computed as int and cast back.
      /// </summary>
      public virtual object Convert(
         object value,
         Type targetType,
         object parameter,
         CultureInfo culture)
      {
         // A parameter of 0 is not null, so it still overrides Subtrahend; only a missing
         // parameter falls back to the property.
         var subtrahend = parameter;
         if (subtrahend is null)
            subtrahend = Subtrahend;

         // Only the subtrahend is parsed with the binding culture.
         if (targetType.Equals(typeof(double)))
            return System.Convert.ToDouble(value) - System.Convert.ToDouble(subtrahend, culture);
         else if (targetType.Equals(typeof(decimal)))
            return System.Convert.ToDecimal(value) - System.Convert.ToDecimal(subtrahend, culture);
         else if (targetType.Equals(typeof(float)))
            return System.Convert.ToSingle(value) - System.Convert.ToSingle(subtrahend, culture);
         else if (targetType.Equals(typeof(int)))
            return System.Convert.ToInt32(value) - System.Convert.ToInt32(subtrahend, culture);
         else if (targetType.Equals(typeof(long)))
            return System.Convert.ToInt64(value) - System.Convert.ToInt64(subtrahend, culture);
         else if (targetType.Equals(typeof(short)))
            return (short)(System.Convert.ToInt16(value) - System.Convert.ToInt16(subtrahend, culture));
         else if (targetType.Equals(typeof(uint)))
            return System.Convert.ToUInt32(value) - System.Convert.ToUInt32(subtrahend, culture);
         else if (targetType.Equals(typeof(ulong)))
            return System.Convert.ToUInt64(value) - System.Convert.ToUInt64(subtrahend, culture);
         else if (targetType.Equals(typeof(ushort)))
            return (ushort)(System.Convert.ToUInt16(value) - System.Convert.ToUInt16(subtrahend, culture));
         else
            throw new NotSupportedException();
      }

      public object ConvertBack(
         object value,
         Type targetType,
         object parameter,
         CultureInfo culture)
      {
         throw new NotSupportedException();
      }

      /// <summary>
      /// This is a boxed int 0, so with no parameter the value only changes its type.
      /// </summary>
      private object _subtrahend = 0;
   }
}
