/*
 * Converts between IDirectoryPath values and their text for string bindings. Convert needs a
 * string target and returns RawPathCorrected, or an empty string for a non-path value. ConvertBack
 * needs an IDirectoryPath target and hands the text to PathFactory.
 */
using System;
using System.Globalization;
using System.Windows.Data;

using GARDETOR.Common.Core.FileSystem;



namespace GARDETOR.Common.UI.Conversion
{
   public class DirectoryPathConverter : IValueConverter
   {
      public object ConvertBack(
         object value,
         Type targetType,
         object parameter,
         CultureInfo culture)
      {
         if (!targetType.Equals(typeof(IDirectoryPath)))
            throw new InvalidOperationException("The target must be a IDirectoryPath.");
         // A non-string value becomes null here and is passed to the factory as null.
         var path = value as string;
         return Global.Core.FileSystem.PathFactory.CreateDirectoryPath(path);
      }

      public object Convert(
         object value,
         Type targetType,
         object parameter,
         CultureInfo culture)
      {
         if (!targetType.Equals(typeof(string)))
            throw new InvalidOperationException("The target must be a string.");
         if (!(value is IDirectoryPath path))
            return "";

         return path.RawPathCorrected;
      }
   }
}
