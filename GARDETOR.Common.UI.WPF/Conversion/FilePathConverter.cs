/*
 * Converts between IFilePath values and their text for string bindings. Convert needs a string
 * target and returns RawPathCorrected, or an empty string for a non-path value. ConvertBack needs
 * an IFilePath target and lets PathFactory build the path.
 */
using System;
using System.Globalization;
using System.Windows.Data;

using GARDETOR.Common.Core.FileSystem;



namespace GARDETOR.Common.UI.Conversion
{
   public class FilePathConverter : IValueConverter
   {
      public object ConvertBack(
         object value,
         Type targetType,
         object parameter,
         CultureInfo culture)
      {
         if (!targetType.Equals(typeof(IFilePath)))
            throw new InvalidOperationException("The target must be a IFilePath.");
         // A non-string value becomes null here and reaches CreateFilePath as null.
         var path = value as string;
         return Global.Core.FileSystem.PathFactory.CreateFilePath(path);
      }

      public object Convert(
         object value,
         Type targetType,
         object parameter,
         CultureInfo culture)
      {
         if (!targetType.Equals(typeof(string)))
            throw new InvalidOperationException("The target must be a string.");
         if (!(value is IFilePath path))
            return "";

         return path.RawPathCorrected;
      }
   }
}
