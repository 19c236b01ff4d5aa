using GARDETOR.Common.Core.Data;
using GARDETOR.Common.Core.Security;

namespace GARDETOR.Common.Database.Data.Validation {
	/// <summary>
	///     A property that has a name and a value.
	/// </summary>
	public class ColumnConstraintValueDump : APropertyDump, IColumnConstraintValue {
		#region Constructors

		/// <param name="toDump">An object of which to construct a memento representation for.</param>
		/// <param name="metaInformationLookUpTable">A lookup table of meta information to use in the construction.</param>
		public ColumnConstraintValueDump(IProperty toDump, IMementoMetaInformationLookUpTable metaInformationLookUpTable)
			: base(toDump, metaInformationLookUpTable) {}

		/// <param name="propertySetRepresentation">A memento property set representation of a property to create this instance with.</param>
		/// <param name="metaInformationLookUpTable">A lookup table of meta information to use in the reconstruction.</param>
		public ColumnConstraintValueDump(
			IPropertySet propertySetRepresentation,
			IMementoMetaInformationLookUpTable metaInformationLookUpTable
		)
			: base(propertySetRepresentation, metaInformationLookUpTable) {}


		/// <summary>
		///     This constructor is used by automatic recreation methods and should not be used otherwise.
		/// </summary>
		public ColumnConstraintValueDump() {}

		#endregion
	}
}
