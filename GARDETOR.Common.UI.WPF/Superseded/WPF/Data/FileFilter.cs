/*
 * Builds a file-dialog filter string of the form description|*.ext1;*.ext2 from a set of
 * extensions and a description, hands it to DatasetFilter, and keeps the first extension as
 * DefaultFileExtension.
 */
using System;
using System.Collections;
using GARDETOR.Common.UI.Data;

namespace GARDETOR.Common.UI.WPF.Data
{
    public class FileFilter : DatasetFilter
    {
        public string DefaultFileExtension { get; }

        public FileFilter(IEnumerable fileExtensions, string description)
            : base(GetExpression(fileExtensions, description), description)
        {
            // Keeps only the first element; an empty list leaves DefaultFileExtension null. The
            // list is enumerated here and in GetExpression, so it must be re-enumerable, and its
            // elements must be strings.
            foreach (string fileExtension in fileExtensions)
            {
                DefaultFileExtension = fileExtension;
                break;
            }
        }

        /// <summary>
        /// Example: ["txt", ".csv"] with "Text" gives "Text|*.txt;*.csv"; an empty list gives
        /// "Text|".
        /// </summary>
        private static string GetExpression(IEnumerable fileExtensions, string description)
        {
            string extensions = null;
            foreach (string fileExtension in fileExtensions)
            {
                if (extensions == null)
                {
                    extensions = FormatFileExtension(fileExtension);
                }
                else
                {
                    extensions += String.Format(";{0}", FormatFileExtension(fileExtension));
                }
            }
            string expression = String.Format("{0}|{1}", description, extensions);
            return expression;
        }

        /// <summary>
        /// Trims first, so " .csv " becomes "*.csv" and "txt" becomes "*.txt".
        /// </summary>
        private static string FormatFileExtension(string fileExtension)
        {
            fileExtension = fileExtension.Trim();
            if (fileExtension.StartsWith("."))
            {
                fileExtension = String.Format("*{0}", fileExtension);
            }
            else
            {
                fileExtension = String.Format("*.{0}", fileExtension);
            }
            return fileExtension;
        }
    }
}
