using GARDETOR.Common.Core.Data;
using GARDETOR.Common.Core.Security;

namespace GARDETOR.Common.Database.Data.Validation {
	/// <summary>
	///     A property that has a name and a value.
	/// </summary>
	public class ColumnConstraintValue : Property, IColumnConstraintValue {
		#region Constructors

		/// <param name="name">The name of this property instance.</param>
		/// <param name="value">The value that this property instance holds.</param>
		public ColumnConstraintValue(string name, object value)
			: base(name, value) {}

		#endregion
	}
}
