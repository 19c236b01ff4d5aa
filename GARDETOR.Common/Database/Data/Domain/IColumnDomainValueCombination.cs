/*
 * Domain built from a set of DomainValues plus a Separator string. GetDomainValueList takes one
 * combined string and returns a list.
 */
#region Using Directives

using GARDETOR.Common.Core.Data.Validation;
using System.Collections;

#endregion Using Directives

namespace GARDETOR.Common.Database.Data.Domain
{
    public interface IColumnDomainValueCombination : IColumnDomain, IValidationRule
    {
        #region Properties

        IList DomainValues { get; }

        string Separator { get; }

        #endregion Properties

        #region Methods

        IList GetDomainValueList(string valueCombination);

        #endregion Methods
    }
}
