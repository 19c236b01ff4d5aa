/*
 * Multiplies a bound value in a one-way WPF binding, and the binding's target type chooses the
 * numeric type of the product. The factor comes from the converter parameter, or else from
 * Multiplier. A string target is also accepted; its product is computed in double and formatted
 * with the binding culture.
 */
using System;
using System.Globalization;
using System.Windows.Data;



namespace GARDETOR.Common.UI.Conversion
{
   /// <summary>
   /// One-way converter multiplying the bound value; a parameter overrides Multiplier, which
   /// defaults to 2.
   /// </summary>
   public class ArithmeticOperationMultiplyConverter : IValueConverter
   {
      public object Multiplier
      {
         get { return _multiplier; }
         set { _multiplier = value; }
      }

      /// <summary>
      /// For a string target, a value of 1.25 times the default 2 gives 2.5, and the de-DE culture
      /// formats that as "2,5".
      /// </summary>
      public virtual object Convert(object value, Type targetType, object parameter, CultureInfo culture)
      {
         // A ConverterParameter set in XAML arrives as a string such as "1.5", which the
         // culture-aware conversions below parse.
         object multiplier = parameter;
         if (multiplier is null)
            multiplier = Multiplier;

         // The summand-style parse uses the binding culture for the multiplier only.
         if (targetType.Equals(typeof(double)))
            return System.Convert.ToDouble(value) * System.Convert.ToDouble(multiplier, culture);
         else if (targetType.Equals(typeof(decimal)))
            return System.Convert.ToDecimal(value) * System.Convert.ToDecimal(multiplier, culture);
         else if (targetType.Equals(typeof(float)))
            return System.Convert.ToSingle(value) * System.Convert.ToSingle(multiplier, culture);
         else if (targetType.Equals(typeof(int)))
            return System.Convert.ToInt32(value) * System.Convert.ToInt32(multiplier, culture);
         else if (targetType.Equals(typeof(long)))
            return System.Convert.ToInt64(value) * System.Convert.ToInt64(multiplier, culture);
         else if (targetType.Equals(typeof(short)))
            return (short)(System.Convert.ToInt16(value) * System.Convert.ToInt16(multiplier, culture));
         else if (targetType.Equals(typeof(uint)))
            return System.Convert.ToUInt32(value) * System.Convert.ToUInt32(multiplier, culture);
         else if (targetType.Equals(typeof(ulong)))
            return System.Convert.ToUInt64(value) * System.Convert.ToUInt64(multiplier, culture);
         else if (targetType.Equals(typeof(ushort)))
            return (ushort)(System.Convert.ToUInt16(value) * System.Convert.ToUInt16(multiplier, culture));
         else if (targetType.Equals(typeof(string)))
            return (System.Convert.ToDouble(value) * System.Convert.ToDouble(multiplier, culture)).ToString(culture);
         else
            throw new NotSupportedException();
      }

      /// <summary>
      /// Reverse conversion is not supported, not even for string targets.
      /// </summary>
      public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
      {
         throw new NotSupportedException();
      }

      /// <summary>
      /// This is a boxed int 2, converted on each call to the type that the target branch needs.
      /// </summary>
      private object _multiplier = 2;
   }
}
