/*
 * Typed range domain whose MinValue and MaxValue are of T. T is constrained to IComparable, so
 * values can be compared against these bounds.
 */
#region Using Directives

using GARDETOR.Common.Core.Data.Validation;
using System;

#endregion Using Directives

namespace GARDETOR.Common.Database.Data.Domain
{
    public interface IColumnDomainRange<T> : IColumnDomainRange, IColumnDomain, IValidationRule, IValidationRuleValueRange where T : IComparable
    {
        #region Properties

        T MaxValue { get; }
        T MinValue { get; }

        #endregion Properties
    }
}
