using GARDETOR.Common.Core.Data;
using GARDETOR.Common.Core.Data.Validation;
using System;
using System.Security;

namespace GARDETOR.Common.Database.Data.Validation {
	/// <summary>
	///     A column constraint that defines a range of valid values.
	/// </summary>
	public abstract class AColumnConstraintRangeDump<T> : AColumnConstraintDump, IColumnConstraintRange<T>
		where T : IComparable {
		#region Constructors

		/// <param name="toDump">An object of which to construct a memento representation for.</param>
		/// <param name="metaInformationLookUpTable">A lookup table of meta information to use in the construction.</param>
		protected AColumnConstraintRangeDump(object toDump, IMementoMetaInformationLookUpTable metaInformationLookUpTable)
			: base(toDump, metaInformationLookUpTable) {}

		/// <param name="mementoPropertySetRepresentation">A memento property set representation of a property to create this instance with.</param>
		/// <param name="metaInformationLookUpTable">A lookup table of meta information to use in the reconstruction.</param>
		protected AColumnConstraintRangeDump(
			IPropertySet mementoPropertySetRepresentation,
			IMementoMetaInformationLookUpTable metaInformationLookUpTable
		)
			: base(mementoPropertySetRepresentation, metaInformationLookUpTable) {}


		/// <summary>
		///     This constructor is used by automatic recreation methods and should not be used otherwise.
		/// </summary>
		protected AColumnConstraintRangeDump() {}

		#endregion

		#region Properties

		/// <summary>
		/// Settable so a restored dump can receive each value; the range constraint itself exposes
		/// these as read-only.
		/// </summary>
		public bool AllowNull { get; set; }

		/// <inheritdoc />
		public T MaxValue { get; set; }

		/// <inheritdoc />
		public T MinValue { get; set; }

		/// <inheritdoc />
		object IColumnConstraintRange.MaxValue => MaxValue;

		/// <inheritdoc />
		object IColumnConstraintRange.MinValue => MinValue;

		#endregion
	}

	/// <summary>
	/// This is the concrete dump that AColumnConstraintRange&lt;T&gt;.CreateMemento returns. It is
	/// internal, so other code reaches it only through the abstract base.
	/// </summary>
	internal class ColumnConstraintRangeDump<T> : AColumnConstraintRangeDump<T>
		where T : IComparable {
		#region Constructors

		/// <param name="toDump">An object of which to construct a memento representation for.</param>
		/// <param name="metaInformationLookUpTable">A lookup table of meta information to use in the construction.</param>
		public ColumnConstraintRangeDump(object toDump, IMementoMetaInformationLookUpTable metaInformationLookUpTable)
			: base(toDump, metaInformationLookUpTable) {}

		/// <param name="mementoPropertySetRepresentation">A memento property set representation of a property to create this instance with.</param>
		/// <param name="metaInformationLookUpTable">A lookup table of meta information to use in the reconstruction.</param>
		public ColumnConstraintRangeDump(
			IPropertySet mementoPropertySetRepresentation,
			IMementoMetaInformationLookUpTable metaInformationLookUpTable
		)
			: base(mementoPropertySetRepresentation, metaInformationLookUpTable) {}


		/// <summary>
		///     This constructor is used by automatic recreation methods and should not be used otherwise.
		/// </summary>
		public ColumnConstraintRangeDump() {}

		#endregion
	}
}
