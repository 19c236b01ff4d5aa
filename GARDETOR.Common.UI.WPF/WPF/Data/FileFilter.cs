using GARDETOR.Common.UI.Data;
using System;
using System.Collections;
using System.Collections.Generic;

namespace GARDETOR.Common.UI.WPF.Data
{
	/// <summary>
	/// Represents a file filter.
	/// </summary>
	public class FileFilter : DatasetFilter
	{
		#region Public properties

		/// <summary>
		/// The default file extension the user should chose.
		/// </summary>
		public string DefaultFileExtension { get; }

		#endregion

		#region Constructors

		/// <summary>
		/// Initializes a new instance of the FileFilter class.
		/// </summary>
		/// <param name="fileExtensions">File extensions.</param>
		/// <param name="description">Filter description.</param>
		public FileFilter(IEnumerable fileExtensions, string description) : base(GetExpression(fileExtensions, description), description)
		{
			// Only the first extension becomes the default; with no extensions it stays null.
			foreach (string fileExtension in fileExtensions)
			{
				this.DefaultFileExtension = fileExtension;
				break;
			}
		}

		#endregion

		#region Private methods
		
		/// <summary>
		/// Gets the filter expression.
		/// </summary>
		/// <param name="fileExtensions">File extensions.</param>
		/// <param name="description">Filter description.</param>
		/// <returns>Filter expression.</returns>
		private static string GetExpression(IEnumerable fileExtensions, string description)
		{
			// Stays null until the first extension so that no leading ';' is produced.
			string expression = null;
			foreach (string fileExtension in fileExtensions)
			{
				if (expression == null)
				{
					expression = FormatFileExtension(fileExtension);
				}
				else
				{
					// Extensions are joined with ';', e.g. "shp" and ".dbf" give "*.shp;*.dbf".
					expression += string.Format(";{0}", FileFilter.FormatFileExtension(fileExtension));
				}
			}

			// Produces the dialog filter form "description|patterns", e.g. "Shapefiles|*.shp".
			// With no extensions the pattern part is empty.
			expression = string.Format("{0}|{1}", description, expression);

			return expression;
		}

		/// <summary>
		/// Formats a file extension so that it starts with the '*' character.
		/// </summary>
		/// <param name="fileExtension">Expression.</param>
		/// <returns>Formated expression.</returns>
		private static string FormatFileExtension(string fileExtension)
		{
			// Surrounding whitespace is removed first, so " .shp " gives "*.shp". A value already
			// starting with '*' is not recognised and becomes "*.*...".
			var trimmedFileExtension = fileExtension.Trim();
			// Without *
			if (trimmedFileExtension.StartsWith(".") == true)
			{
				trimmedFileExtension = string.Format("*{0}", trimmedFileExtension);
			}
			// Without * & .
			else
			{
				trimmedFileExtension = string.Format("*.{0}", trimmedFileExtension);
			}

			return trimmedFileExtension;
		}

		#endregion
	}
}
