using System;
using System.Windows.Data;
using System.Globalization;
using GARDETOR.Common.Core.FileSystem;
using GARDETOR.Global.Core.FileSystem;

namespace GARDETOR.Common.UI.WPF.Conversion {

    /// <summary>
    /// Converts a IFilePath into a string
    /// </summary>
    public class FilePathConverter : IValueConverter {
        /// <summary>
        /// Convert a value back
        /// </summary>
        /// <param name="value">Value to be converted</param>
        /// <param name="targetType">Target type</param>
        /// <param name="parameter">Additional parameter</param>
        /// <param name="culture">Culture info</param>
        /// <returns>IFilePath</returns>
        /// <exception cref="InvalidOperationException">If the target is not an IFilePath, an exception is thrown</exception>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) {
            // Only the exact interface type is accepted; a binding whose target is a concrete path
            // class or object throws here.
            if (!targetType.Equals(typeof(IFilePath)))
                throw new InvalidOperationException("The target must be a IFilePath.");
            // A non-string value becomes null and is passed on to the factory as null.
            string path = value as string;
            return PathFactory.CreateFilePath(path);
        }
        /// <summary>
        /// Converts a IFilePath to a string
        /// </summary>
        /// <param name="value">value to convert from</param>
        /// <param name="targetType">Target type. Should be a string</param>
        /// <param name="parameter">Additional filter none needed</param>
        /// <param name="culture">Respectuffly Cultured Filter</param>
        /// <returns>A string when given a IFilePath</returns>
        /// <exception cref="InvalidOperationException">If the target is not a string, an exception is thrown</exception>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture) {
            if (!targetType.Equals(typeof(string)))
                throw new InvalidOperationException("The target must be a string.");
            IFilePath path = value as IFilePath;
            // A null or non-path value shows as an empty string, so an empty text box can mean
            // either no path or a value of the wrong type.
            return path == null ? "" : path.RawPathCorrected;
        }
    }
}
