using System.Collections;
using System.Collections.Generic;

using GARDETOR.Common.Core.Data.Validation;

namespace GARDETOR.Common.Database.Data.Validation
{
    /// <summary>
    /// Represents the result of a valdiation.
    /// </summary>
    public class ValidationResultDatabase : AValidationResult, IValidationResultDatabase
    {
        #region Construction

        /// <summary>
        /// Copy constructor.
        /// </summary>
        /// <param name="toCopy">The instance to copy.</param>
        /// <param name="newErrorMessage">The new error message.</param>
        public ValidationResultDatabase(IValidationResultDatabase toCopy, string newErrorMessage) : this(toCopy.IsValid, newErrorMessage, toCopy.ValidationRule, toCopy.ConflictedDataRows)
        {
        }

        /// <summary>
        /// Constructs a new instance of this class.
        /// </summary>
        /// <param name="isValid">Is the validation a valid one.</param>
        /// <param name="errorMessage">The error message if the validation is not valid.</param>
        /// <param name="validationRule">The validation rule used during the validation.</param>
        /// <param name="conflictedDataRows">The conflicting data rows that made this rule fail.</param>
        public ValidationResultDatabase(bool isValid, string errorMessage, IValidationRule validationRule, IEnumerable conflictedDataRows) : base(isValid, errorMessage, validationRule)
        {
            // Ensure a valid value
            if (conflictedDataRows == null)
                conflictedDataRows = new List<IDataRow>();

            // ConflictedDataRows is never null, because a null argument is replaced by an empty
            // list.
            this.ConflictedDataRows = conflictedDataRows;
        }
        #endregion //Construction

        #region Properties

        /// <summary>
        /// Gets the data rows that are not valid for a given validation rule, but can be used with a converter.
        /// </summary>
        public IEnumerable ConflictedDataRows { get; }
        #endregion //Properties
    }
}
