using GARDETOR.Common.Core.Data;
using GARDETOR.Common.Core.Data.Validation;
using GARDETOR.Common.Core.Security;
using GARDETOR.Common.Database.MetaQuery;
using GARDETOR.Common.Database.Resources;
using System;
using System.Globalization;
using System.Security;

namespace GARDETOR.Common.Database.Data.Validation {
	/// <summary>
	///     A column constraint that defines a range of valid values.
	/// </summary>
	public abstract class AColumnConstraintRange<T> : AColumnConstraint, IColumnConstraintRange<T>
		where T : IComparable {
		#region Constructors

		/// <param name="condition">A condition defining whether or not this constraint should apply.</param>
		/// <param name="allowNull">A flag indicating whether or not to allow null values to pass the validation.</param>
		/// <param name="minValue">A minimum value of the range to allow.</param>
		/// <param name="maxValue">A maximum value of the range to allow.</param>
		public AColumnConstraintRange(ICondition condition, bool allowNull, T minValue, T maxValue)
			: base(condition) {
			// Null handling is fixed at construction; Validate lets null pass only when this flag
			// is set.
			AllowNull = allowNull;
			MaxValue = maxValue;
			MinValue = minValue;
		}

		#endregion

		#region Properties

		/// <summary>
		/// Only members marked for the memento are written into the dump made by CreateMemento.
		/// </summary>
		[IncludeInMemento]
		public bool AllowNull { get; }

		[IncludeInMemento]
		public T MaxValue { get; }

		[IncludeInMemento]
		public T MinValue { get; }

		/// <inheritdoc />
		object IColumnConstraintRange.MaxValue => MaxValue;

		/// <inheritdoc />
		object IColumnConstraintRange.MinValue => MinValue;

		#endregion

		#region Methods

		/// <inheritdoc />
		public override IValidationResult Validate(object value, object validationData, CultureInfo cultureInfo) {
			// A null value that is not allowed falls through to the range check below.
			if (value == null && AllowNull)
				return GetValidResult();

			IComparable minValue = MinValue;
			IComparable maxValue = MaxValue;

			// Both bounds are inclusive: with a range of 1 - 10, both 1 and 10 pass, while 0 and
			// 11 fail. The bounds call CompareTo on the value, so the value must be comparable to
			// T.
			if (minValue.CompareTo(value) <= 0 && maxValue.CompareTo(value) >= 0)
				return GetValidResult();

			// The message shows the bounds in the order minimum, then maximum, matching the
			// resource's {0} - {1} placeholders.
			return GetInvalidResult(string.Format(ValidationRules.ColumnConstraintValueRange, MinValue, MaxValue));
		}

		/// <inheritdoc />
		public override IMemento CreateMemento(IMementoMetaInformationLookUpTable metaInformationLookUpTable) {
			return new ColumnConstraintRangeDump<T>(this, metaInformationLookUpTable);
		}

		/// <inheritdoc />
		public override void SetMemento(IMemento memento) {
			throw new NotImplementedException();
		}

		#endregion
	}
}
