using System;
using System.Collections;
using System.Globalization;

using GARDETOR.Common.Core.Data;
using GARDETOR.Common.Core.Data.Validation;

namespace GARDETOR.Common.Database.Data.Validation
{
    /// <summary>
    /// Abstract class for all validation rules which is used during saving a data file.
    /// </summary>
    [Serializable]
    public abstract class AValidationRuleTable : IValidationRuleTable
    {
        #region Construction

        /// <summary>
        /// Default constructor.
        /// </summary>
        protected AValidationRuleTable() { }

        #endregion //Construction

        #region Methods

        /// <summary>
        /// Validates the validation rule on the specified input and validation data using the validation culture info.
        /// </summary>
        /// <param name="value">The value to validate against (IDataTable object).</param>
        /// <param name="validationData">The table containing the rows to validate against.</param>
        /// <param name="cultureInfo">The culture info to use for the validation.</param>
        /// <returns>Returns the validation result of the validation.</returns>
        public abstract IValidationResult Validate(object value, object validationData, CultureInfo cultureInfo);

        /// <summary>
        /// Creates a new valid validation result for this validation rule.
        /// </summary>
        /// <returns>Returns the created valid validation result.</returns>
        protected IValidationResultTable GetValidResult()
        {
            // A valid table result has an empty message and no conflicted rows; null is turned
            // into an empty list.
            return new ValidationResultTable(true, "", this, null);
        }

        /// <summary>
        /// Creates a new invalid validation result for this validation rule.
        /// </summary>
        /// <param name="errorMessage">The error message to set the validation result to.</param>
        /// <param name="conflictedRows">The data row that made this rule fail.</param>
        /// <returns>Returns the created invalid validation result.</returns>
        protected IValidationResultTable GetInvalidResult(string errorMessage, IEnumerable conflictedRows)
        {
            return new ValidationResultTable(false, errorMessage, this, conflictedRows);
        }
        #endregion //Methods

        #region Serialization
        /// <summary>
        /// Memento method which gets a set of properties representing the data in this instance.
        /// </summary>
        /// <param name="metaInformationLookUpTable">The table containing meta information about each serializable object.</param>
        /// <returns>Returns a set of properties which can be serialized.</returns>
        public abstract IMemento CreateMemento(IMementoMetaInformationLookUpTable metaInformationLookUpTable);

        /// <summary>
        /// Memento method to set the specfied memento.
        /// </summary>
        /// <param name="memento">The memento to set.</param>
        public abstract void SetMemento(IMemento memento);
        #endregion //Serialization
    }
}
