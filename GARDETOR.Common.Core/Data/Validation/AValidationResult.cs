/*
 * Immutable outcome of a validation: a validity flag, an error message and the rule that produced
 * it, all fixed by the constructor. A result can be turned into a ValidationResultDump memento,
 * which receives this result and the meta-information lookup table.
 */
using GARDETOR.Common.Core.Resources;
using System;
namespace GARDETOR.Common.Core.Data.Validation
{
    public abstract class AValidationResult : IValidationResult, IMementoOriginator
    {
        #region Constructors

        /// <summary>
        /// No argument is checked, so a null message or rule is stored as given.
        /// </summary>
        public AValidationResult(bool isValid,
                                 string errorMessage,
                                 IValidationRule validationRule)
        {
            ErrorMessage = errorMessage;
            IsValid = isValid;
            ValidationRule = validationRule;           
        }

        #endregion Constructors

        #region Properties

        public string ErrorMessage { get; }

        public bool IsValid { get; }

        public IValidationRule ValidationRule { get; }

        #region implementation of IMementoOriginator

        public virtual IMemento CreateMemento(IMementoMetaInformationLookUpTable metaInformationLookUpTable)
        {
            return new ValidationResultDump(this, metaInformationLookUpTable);
        }

        public virtual void SetMemento(IMemento memento)
        {
            throw new NotImplementedException();
        }

        #endregion implementation of IMementoOriginator

        #endregion Properties
    }
}
