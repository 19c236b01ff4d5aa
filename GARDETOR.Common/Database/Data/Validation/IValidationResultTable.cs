/*
 * A table-level validation result that lists the conflicting data rows as an untyped IEnumerable.
 */
#region Using Directives

using GARDETOR.Common.Core.Data.Validation;
using System.Collections;

#endregion Using Directives

namespace GARDETOR.Common.Database.Data.Validation
{
    public interface IValidationResultTable : IValidationResult
    {
        #region Properties

        IEnumerable ConflictedDataRows { get; }

        #endregion Properties
    }
}
