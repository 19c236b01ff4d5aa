/*
 * Converts a bound bool to a Visibility: true gives Visible, while false, null or any non-bool
 * value gives Hidden, or Collapsed when the internal constructor flag is set. ConvertBack gives
 * true only for Visible. Derived classes either pick the Collapsed variant or invert the mapping.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;



namespace GARDETOR.Common.UI.Conversion
{
   public class BoolToVisibilityConverter : IValueConverter
   {
      public BoolToVisibilityConverter()
         : this(false)
      { }

      internal BoolToVisibilityConverter(bool useCollapsedAsFalseValue)
      {
         _useCollapsedAsFalseValue = useCollapsedAsFalseValue;
      }

      public virtual object Convert(
         object value,
         Type targetType,
         object parameter,
         CultureInfo culture)
      {
         // A boxed bool passes the bool? test; a null value fails it, so null falls through to the
         // hidden or collapsed branch.
         if ((value is bool?) && ((bool?)value ?? false))
            return System.Windows.Visibility.Visible;
         else
         {
            if (_useCollapsedAsFalseValue)
               return System.Windows.Visibility.Collapsed;

            return System.Windows.Visibility.Hidden;
         }
      }

      public virtual object ConvertBack(
         object value,
         Type targetType,
         object parameter,
         CultureInfo culture)
      {
         if ((value is System.Windows.Visibility?) && (((System.Windows.Visibility?)value) == System.Windows.Visibility.Visible))
            return true;
         else
            return false;
      }

      private bool _useCollapsedAsFalseValue = false;
   }
}
