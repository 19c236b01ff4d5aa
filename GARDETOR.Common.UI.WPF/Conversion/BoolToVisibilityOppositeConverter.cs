/*
 * Inverted bool converter: true gives Hidden, while false, null or non-bool input gives Visible.
 * ConvertBack returns false only for Visible.
 */
using System;
using System.Globalization;
using System.Windows;



namespace GARDETOR.Common.UI.Conversion
{
   public class BoolToVisibilityOppositeConverter : BoolToVisibilityConverter
   {
      public override object Convert(
         object value,
         Type targetType,
         object parameter,
         CultureInfo culture)
      {
         // Replaces value with its negation before the base mapping, so null becomes true and then
         // Visible. False maps to Hidden because the implicit constructor reaches the base flag as
         // false.
         value = (value is bool?) && ((bool?)value ?? false) ? false : true;
         return base.Convert(value, targetType, parameter, culture);
      }

      public override object ConvertBack(
         object value,
         Type targetType,
         object parameter,
         CultureInfo culture)
      {
         if ((value is Visibility?) && (((Visibility?)value) == Visibility.Visible))
            return false;
         else
            return true;
      }
   }
}
