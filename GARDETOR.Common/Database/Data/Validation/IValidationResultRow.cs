/*
 * A validation result that names the conflicting columns, both as identifiers and as a single
 * string of names.
 */
#region Using Directives

using GARDETOR.Common.Core.Data.Validation;
using GARDETOR.Common.Database.Schema;
using System.Collections.Generic;

#endregion Using Directives

namespace GARDETOR.Common.Database.Data.Validation
{
    public interface IValidationResultRow : IValidationResult
    {
        #region Properties

        IList<IColumnIdentifier> ConflictedColumns { get; }

        string ConflictedColumnNames { get; }

        #endregion Properties
    }
}
