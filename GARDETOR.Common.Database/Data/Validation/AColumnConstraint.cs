using GARDETOR.Common.Core.Data;
using GARDETOR.Common.Core.Data.Validation;
using GARDETOR.Common.Database.MetaQuery;

namespace GARDETOR.Common.Database.Data.Validation {
	/// <summary>
	///     A column constraint base class.
	/// </summary>
	public abstract class AColumnConstraint : AValidationRule, IColumnConstraint {
		#region Constructors

		/// <param name="condition">A condition defining whether or not this constraint should apply.</param>
		public AColumnConstraint(ICondition condition) {
			// Stored for the memento through IncludeInMemento. Validate in the classes shown here
			// does not evaluate it.
			Condition = condition;
		}

		#endregion

		#region Properties

		[IncludeInMemento]
		public ICondition Condition { get; protected set; }

		#endregion
	}
}
