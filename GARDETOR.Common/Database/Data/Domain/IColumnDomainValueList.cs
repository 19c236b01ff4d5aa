/*
 * Domain defined by a list of allowed values, held in an untyped IList, so its elements can be of
 * any type.
 */
#region Using Directives

using GARDETOR.Common.Core.Data.Validation;
using System.Collections;

#endregion Using Directives

namespace GARDETOR.Common.Database.Data.Domain
{
    public interface IColumnDomainValueList : IColumnDomain, IValidationRule
    {
        #region Properties

        IList DomainValues { get; }

        #endregion Properties
    }
}
