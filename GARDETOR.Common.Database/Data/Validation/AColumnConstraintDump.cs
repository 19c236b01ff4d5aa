using System.Security;
using GARDETOR.Common.Core.Data;
using GARDETOR.Common.Core.Data.Validation;
using GARDETOR.Common.Database.MetaQuery;

namespace GARDETOR.Common.Database.Data.Validation {
	/// <summary>
	///     A column constraint dump base class.
	/// </summary>
	public abstract class AColumnConstraintDump : AValidationRuleDump, IColumnConstraint {
		#region Constructors

		/// <param name="toDump">An object of which to construct a memento representation for.</param>
		/// <param name="metaInformationLookUpTable">A lookup table of meta information to use in the construction.</param>
		protected AColumnConstraintDump(object toDump, IMementoMetaInformationLookUpTable metaInformationLookUpTable)
			: base(toDump, metaInformationLookUpTable) {}

		/// <param name="mementoPropertySetRepresentation">A memento property set representation of a property to create this instance with.</param>
		/// <param name="metaInformationLookUpTable">A lookup table of meta information to use in the reconstruction.</param>
		protected AColumnConstraintDump(
			IPropertySet mementoPropertySetRepresentation,
			IMementoMetaInformationLookUpTable metaInformationLookUpTable
		)
			: base(mementoPropertySetRepresentation, metaInformationLookUpTable) {}


		/// <summary>
		///     This constructor is used by automatic recreation methods and should not be used otherwise.
		/// </summary>
		protected AColumnConstraintDump() {}

		#endregion

		#region Properties

		/// <summary>
		/// Settable so the dump can hold the condition it copies; reconstruction fills it through
		/// the memento constructors rather than through a constructor argument.
		/// </summary>
		public ICondition Condition { get; set; }

		#endregion
	}
}
