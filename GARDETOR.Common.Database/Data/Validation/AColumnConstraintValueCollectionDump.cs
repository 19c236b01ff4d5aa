using System.Collections;
using GARDETOR.Common.Core.Data;
using GARDETOR.Common.Core.Data.Validation;
using System.Security;

namespace GARDETOR.Common.Database.Data.Validation {
	/// <summary>
	///     A column constraint dump that defines a collection of valid values.
	/// </summary>
	public abstract class AColumnConstraintValueCollectionDump : AColumnConstraintDump, IColumnConstraintValueCollection {
		#region Constructors

		/// <param name="toDump">An object of which to construct a memento representation for.</param>
		/// <param name="metaInformationLookUpTable">A lookup table of meta information to use in the construction.</param>
		protected AColumnConstraintValueCollectionDump(object toDump, IMementoMetaInformationLookUpTable metaInformationLookUpTable)
			: base(toDump, metaInformationLookUpTable) {}

		/// <param name="mementoPropertySetRepresentation">A memento property set representation of a property to create this instance with.</param>
		/// <param name="metaInformationLookUpTable">A lookup table of meta information to use in the reconstruction.</param>
		protected AColumnConstraintValueCollectionDump(
			IPropertySet mementoPropertySetRepresentation,
			IMementoMetaInformationLookUpTable metaInformationLookUpTable
		)
			: base(mementoPropertySetRepresentation, metaInformationLookUpTable) {}


		/// <summary>
		///     This constructor is used by automatic recreation methods and should not be used otherwise.
		/// </summary>
		protected AColumnConstraintValueCollectionDump() {}

		#endregion

		#region Properties

		/// <summary>
		/// Holds the list that the collection constraint exposes for its memento. It is an untyped
		/// IList, so it is not limited to IColumnConstraintValue entries.
		/// </summary>
		public IList ColumnConstraintValues { get; set; }

		#endregion
	}

	/// <summary>
	/// This is the concrete dump that AColumnConstraintValueCollection.CreateMemento returns.
	/// </summary>
	internal class ColumnConstraintValueCollectionDump : AColumnConstraintValueCollectionDump {
		#region Constructors

		/// <param name="toDump">An object of which to construct a memento representation for.</param>
		/// <param name="metaInformationLookUpTable">A lookup table of meta information to use in the construction.</param>
		public ColumnConstraintValueCollectionDump(object toDump, IMementoMetaInformationLookUpTable metaInformationLookUpTable)
			: base(toDump, metaInformationLookUpTable) {}

		/// <param name="mementoPropertySetRepresentation">A memento property set representation of a property to create this instance with.</param>
		/// <param name="metaInformationLookUpTable">A lookup table of meta information to use in the reconstruction.</param>
		public ColumnConstraintValueCollectionDump(
			IPropertySet mementoPropertySetRepresentation,
			IMementoMetaInformationLookUpTable metaInformationLookUpTable
		)
			: base(mementoPropertySetRepresentation, metaInformationLookUpTable) {}


		/// <summary>
		///     This constructor is used by automatic recreation methods and should not be used otherwise.
		/// </summary>
		public ColumnConstraintValueCollectionDump() {}

		#endregion
	}
}
