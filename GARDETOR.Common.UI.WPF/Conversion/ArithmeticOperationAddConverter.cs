/*
 * Adds a number to a bound value in a one-way WPF binding, and the binding's target type decides
 * the numeric type of the result. Convert takes its operand from the converter parameter, or else
 * from Summand, converts both operands to that type and adds them. ConvertBack always throws.
 */
using System;
using System.Globalization;
using System.Windows.Data;



namespace GARDETOR.Common.UI.Conversion
{
   /// <summary>
   /// One-way converter adding a summand to the bound value, typed by the binding's target type.
   /// </summary>
   public class ArithmeticOperationAddConverter : IValueConverter
   {
      /// <summary>
      /// This is held as object so that XAML can set it as a string or a number; it is converted
      /// again in the binding culture on each Convert call.
      /// </summary>
      public object Summand
      {
         get { return _summand; }
         set { _summand = value; }
      }

      /// <summary>
      /// Each branch converts both sides to the target type before adding, so a double value 2.7
      /// bound to an int target becomes 3 first. The short and ushort sums are computed as int by
      /// C#, which is why they are cast back.
      /// </summary>
      public virtual object Convert(object value, Type targetType, object parameter, CultureInfo culture)
      {
         // A converter parameter takes precedence over Summand; Summand defaults to 0.
         object summand = parameter;
         if (summand is null)
            summand = Summand;

         // Only the summand is parsed with the binding culture; the value uses the current
         // culture.
         if (targetType.Equals(typeof(double)))
            return System.Convert.ToDouble(value) + System.Convert.ToDouble(summand, culture);
         else if (targetType.Equals(typeof(decimal)))
            return System.Convert.ToDecimal(value) + System.Convert.ToDecimal(summand, culture);
         else if (targetType.Equals(typeof(float)))
            return System.Convert.ToSingle(value) + System.Convert.ToSingle(summand, culture);
         else if (targetType.Equals(typeof(int)))
            return System.Convert.ToInt32(value) + System.Convert.ToInt32(summand, culture);
         else if (targetType.Equals(typeof(long)))
            return System.Convert.ToInt64(value) + System.Convert.ToInt64(summand, culture);
         else if (targetType.Equals(typeof(short)))
            return (short)(System.Convert.ToInt16(value) + System.Convert.ToInt16(summand, culture));
         else if (targetType.Equals(typeof(uint)))
            return System.Convert.ToUInt32(value) + System.Convert.ToUInt32(summand, culture);
         else if (targetType.Equals(typeof(ulong)))
            return System.Convert.ToUInt64(value) + System.Convert.ToUInt64(summand, culture);
         else if (targetType.Equals(typeof(ushort)))
            return (ushort)(System.Convert.ToUInt16(value) + System.Convert.ToUInt16(summand, culture));
         else
            throw new NotSupportedException();
      }

      /// <summary>
      /// Only one-way bindings work with this converter; a binding that calls back gets
      /// NotSupportedException.
      /// </summary>
      public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
      {
         throw new NotSupportedException();
      }

      private object _summand = 0;
   }
}
