using GARDETOR.Common.Core.Data;
using GARDETOR.Common.Core.Data.Validation;
using GARDETOR.Common.Database.MetaQuery;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;

namespace GARDETOR.Common.Database.Data.Validation {
	/// <summary>
	///     A column constraint that defines a collection of valid values.
	/// </summary>
	public abstract class AColumnConstraintValueCollection : AColumnConstraint, IColumnConstraintValueCollection {
		#region Properties and Fields

		protected List<IColumnConstraintValue> _columnConstraintValues;
		private readonly IValidationRule _validationRule;

		#endregion

		#region Constructors

		/// <param name="condition">A condition defining whether or not this constraint should apply.</param>
		/// <param name="columnConstraintValues">A list of column constraint values to add to this collection.</param>
		public AColumnConstraintValueCollection(
			ICondition condition,
			List<IColumnConstraintValue> columnConstraintValues
		)
			: base(condition) {
			// The list must be non-null, because the loop below enumerates it at once.
			_columnConstraintValues = columnConstraintValues;

			var values = new List<object>();
			foreach (var columnConstraintValue in _columnConstraintValues)
				values.Add(columnConstraintValue.Value);

			// The allowed values are copied out when the constraint is built, so later changes to
			// the list do not change what Validate accepts.
			_validationRule = new ValidationRuleValueList(values);
		}

		#endregion

		#region Public Methods

		/// <inheritdoc />
		public override IValidationResult Validate(object value, object validationData, CultureInfo cultureInfo) {
			return _validationRule.Validate(value, validationData, cultureInfo);
		}

		#endregion

		#region Properties

		[IncludeInMemento]
		public IList ColumnConstraintValues => new List<IColumnConstraintValue>(_columnConstraintValues);

		/// <inheritdoc />
		public override IMemento CreateMemento(IMementoMetaInformationLookUpTable metaInformationLookUpTable) {
			return new ColumnConstraintValueCollectionDump(this, metaInformationLookUpTable);
		}

		/// <inheritdoc />
		public override void SetMemento(IMemento memento) {
			throw new NotImplementedException();
		}

		#endregion
	}
}
