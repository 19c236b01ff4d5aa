using GARDETOR.Common.Core.Data;

namespace GARDETOR.Common.Core.Data.Validation
{
    /// <summary>
    /// The result of a validation.
    /// </summary>
    internal class ValidationResult : AValidationResult
    {
        /// <summary>
        /// Initializes a new instance of a ValidationResult.
        /// </summary>
        /// <param name="isValid">A flag that indicates whether input is valid.</param>
        /// <param name="errorMessage">A human-readable error message.</param>
        /// <param name="validationRule">The validation rule used for validation.</param>
        public ValidationResult(bool isValid, string errorMessage, IValidationRule validationRule)
            : base(isValid, errorMessage, validationRule)
        {
        }

        /// <summary>
        /// Creates a memento (a state representation) of a ValidationResult.
        /// </summary>
        /// <param name="metaInformationLookUpTable">
        /// The meta information look-up table to cache meta information for the memento creation.
        /// </param>
        /// <returns>The memento created.</returns>
        public override IMemento CreateMemento(IMementoMetaInformationLookUpTable metaInformationLookUpTable)
        {
            // The memento carries this result's state into a ValidationResultDump, which exposes
            // IsValid, ErrorMessage and ValidationRule as settable properties.
            return new ValidationResultDump(this, metaInformationLookUpTable);
        }
    }
}
