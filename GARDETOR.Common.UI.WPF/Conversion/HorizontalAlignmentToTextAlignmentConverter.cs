/*
 * Maps HorizontalAlignment to TextAlignment and back, one to one, with Stretch paired with Justify
 * so that a round trip gives back the starting value.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;



namespace GARDETOR.Common.UI.Conversion
{
   public class HorizontalAlignmentToTextAlignmentConverter : IValueConverter
   {
      public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
      {
         // Unboxing to the enum throws on null or on a value of another type before the switch is
         // reached. Numeric enum values outside the four named ones throw NotSupportedException.
         switch ((HorizontalAlignment)value)
         {
            case HorizontalAlignment.Center:
               return TextAlignment.Center;
            case HorizontalAlignment.Left:
               return TextAlignment.Left;
            case HorizontalAlignment.Right:
               return TextAlignment.Right;
            case HorizontalAlignment.Stretch:
               return TextAlignment.Justify;
            default:
               throw new NotSupportedException();
         }
      }

      public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
      {
         // The reverse mapping follows the same rules, so a round trip such as Stretch to Justify
         // to Stretch is lossless.
         switch ((TextAlignment)value)
         {
            case TextAlignment.Center:
               return HorizontalAlignment.Center;
            case TextAlignment.Left:
               return HorizontalAlignment.Left;
            case TextAlignment.Right:
               return HorizontalAlignment.Right;
            case TextAlignment.Justify:
               return HorizontalAlignment.Stretch;
            default:
               throw new NotSupportedException();
         }
      }
   }
}
