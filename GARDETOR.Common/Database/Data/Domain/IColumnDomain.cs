/*
 * A column rule that is also an IValidationRule and can render a value as text using print format
 * information.
 */
#region Using Directives

using GARDETOR.Common.Core.Data.Validation;
using GARDETOR.Common.Core.Print;

#endregion Using Directives

namespace GARDETOR.Common.Database.Data.Domain
{
    public interface IColumnDomain : IValidationRule
    {
        #region Methods

        string GetStringRepresentation(object valueObject, IPrintFormatInformation formatInfo);

        #endregion Methods
    }
}
