/*
 * Declares validation rules for database columns. Every constraint exposes a query condition. It
 * is refined either into a range with minimum, maximum and a null flag, or into a list of allowed
 * values.
 */
using System;
using GARDETOR.Common.Core.Data.Validation;
using GARDETOR.Common.Database.MetaQuery;

namespace GARDETOR.Common.Database.Data.Validation
{
    public interface IColumnConstraint : IValidationRule
    {
        ICondition Condition { get; }
    }

    public interface IColumnConstraintRange : IColumnConstraint, IValidationRule
    {
        object MaxValue { get; }
        object MinValue { get; }
        bool AllowNull { get; }
    }

    public interface IColumnConstraintRange<T> : IColumnConstraintRange, IColumnConstraint, IValidationRule where T : IComparable
    {
        /// <summary>
        /// Because these use new to hide the object-typed bounds, typed callers see T while
        /// base-typed callers see object.
        /// </summary>
        new T MaxValue { get; }
        new T MinValue { get; }
    }

    public interface IColumnConstraintValueCollection : IColumnConstraint, IValidationRule
    {
        System.Collections.IList ColumnConstraintValues { get; }
    }
}
