/*
 * Converts a number or string into a Thickness through WPF's ThicknessConverter; for example, 4
 * gives a margin of 4 on all sides.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;



namespace GARDETOR.Common.UI.Conversion
{
   public class NumberToThicknessConverter : IValueConverter
   {
      ThicknessConverter _thicknessConverter = new ThicknessConverter();

      public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
      {
         return _thicknessConverter.ConvertFrom(value);
      }

      public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
      {
         // The same converter turns a Thickness back into the requested target type.
         return _thicknessConverter.ConvertTo(value, targetType);
      }
   }
}
