/*
 * Validates one IDataRow under a given culture and returns an IRowDataValidatorResult.
 * ValidationRulesAdditional holds extra rules in an untyped list.
 */
#region Using Directives

using GARDETOR.Common.Core.Data.Validation;
using System.Collections;
using System.Globalization;

#endregion Using Directives

namespace GARDETOR.Common.Database.Data.Validation
{
    public interface IRowDataValidator
    {
        #region Properties

        IList ValidationRulesAdditional { get; }

        #endregion Properties

        #region Methods

        IRowDataValidatorResult Validate(IDataRow row, CultureInfo validationCultureInfo);

        #endregion Methods
    }
}
