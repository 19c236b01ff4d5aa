/*
 * Turns a bound number or string into a GridLength using WPF's GridLengthConverter, and turns a
 * GridLength back into a number or another target type.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;



namespace GARDETOR.Common.UI.Conversion
{
   public class NumberToGridLengthConverter : IValueConverter
   {
      GridLengthConverter _gridLengthConverter = new GridLengthConverter();

      public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
      {
         // A number becomes a pixel length, so 120 gives a 120-pixel GridLength. Strings follow
         // the XAML forms, such as "Auto" or "*".
         return _gridLengthConverter.ConvertFrom(value);
      }

      public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
      {
         // A GridLength going to a numeric target yields its Value; anything else is handed to
         // GridLengthConverter.
         if (value is GridLength && targetType != typeof(string) && typeof(IConvertible).IsAssignableFrom(targetType))
            return System.Convert.ChangeType(((GridLength)value).Value, targetType, culture);
         // For a string target this yields the GridLength's text form, such as "Auto".
         return _gridLengthConverter.ConvertTo(value, targetType);
      }
   }
}
