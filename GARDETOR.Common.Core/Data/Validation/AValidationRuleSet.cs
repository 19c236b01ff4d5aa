using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;

namespace GARDETOR.Common.Core.Data.Validation
{
    /// <summary>
    /// The base class for validation rule sets.
    /// </summary>
    public abstract class AValidationRuleSet : IMementoOriginator, IValidationRuleSet
    {
        private IEnumerable _validationRules;
        private bool _stopOnFirstInvalidity = false;

        /// <summary>
        /// Initializes a new instance of a ValidationRuleSet.
        /// </summary>
        /// <param name="stopOnFirstInvalidity">Whether or not to stop on the first invalidity.</param>
        /// <param name="validationRules">The validation validationRules.</param>
        public AValidationRuleSet(bool stopOnFirstInvalidity, IEnumerable validationRules)
        {
            _stopOnFirstInvalidity = stopOnFirstInvalidity;
            _validationRules = validationRules;
        }

        /// <summary>
        /// Gets whether or not to stop on the first invalidity.
        /// </summary>
        [IncludeInMemento]
        public bool StopOnFirstInvalidity
        {
            get
            {
                return _stopOnFirstInvalidity;
            }
        }

        /// <summary>
        /// The set of rules to use for validation.
        /// </summary>
        [IncludeInMemento]
        public IList ValidationRules
        {
            // Each call builds a fresh list copied from the rule sequence, so changing the
            // returned list never alters the set's rules.
            get
            {
                List<IValidationRule> returnValue = new List<IValidationRule>();
                foreach(IValidationRule validationRule in _validationRules)
                {
                    returnValue.Add(validationRule);
                }
                return returnValue;
            }
        }

        /// <summary>
        /// The explicit interface member lets the set stand where a single rule is expected, such
        /// as inside another set.
        /// </summary>
        IValidationResult IValidationRule.Validate(object value, object validationData, CultureInfo cultureInfo)
        {
            return Validate(value, validationData, cultureInfo);
        }

        /// <summary>
        /// Validates a value, that is should be a validation result from the set.
        /// </summary>
        /// <param name="value">The value to be validated.</param>
        /// <param name="validationData">Data used by a validation.</param>
        /// <param name="cultureInfo">The culture info used by a validation.</param>
        /// <returns> 
        /// The resulting validation result set, i.e. it contains also a list of all validation results that were 
        /// validated.
        /// </returns>
        public virtual IValidationResultRuleSet Validate(object value, object validationData, CultureInfo cultureInfo)
        {
            // The set is valid until a rule fails; an empty rule sequence yields a valid result
            // with no entries.
            bool isValid = true;
            // Each call fills a new list, so result sets returned earlier keep their contents.
            List<IValidationResult> validationResults = new List<IValidationResult>();
            foreach(IValidationRule validationRule in _validationRules)
            {
                IValidationResult validationResult = validationRule.Validate(value, validationData, cultureInfo);
                if(validationResult.IsValid)
                {
                    validationResults.Add(validationResult);
                }
                else
                {
                    isValid = false;
                    // Failures pass through GetInvalidResult, so subclasses can replace the
                    // message; valid results are stored unchanged.
                    validationResults.Add(GetInvalidResult(validationResult));
                    // With stopping on, later rules are skipped and the list holds only the
                    // results up to and including the first failure.
                    if(_stopOnFirstInvalidity)
                    {
                        break;
                    }
                }
            }
            return new ValidationResultRuleSet(isValid, this, validationResults);
        }

        /// <summary>
        /// Process an invalid validation result. 
        /// Could be used to change the error message for example.
        /// </summary>
        /// <param name="validationResult">Invalid validation result to be processed.</param>
        /// <returns>The same or another validation result.</returns>
        protected virtual IValidationResult GetInvalidResult(IValidationResult validationResult)
        {
            // By default the failed result is returned unchanged.
            return validationResult;
        }

        /// <summary>
        /// Creates a memento (a state representation) of a ValidationRuleSet.
        /// </summary>
        /// <param name="metaInformationLookUpTable">
        /// The meta information look-up table to cache meta information for the memento creation.
        /// </param>
        /// <returns>The memento created.</returns>
        public IMemento CreateMemento(IMementoMetaInformationLookUpTable metaInformationLookUpTable)
        {
            return new ValidationRuleSetDump(this, metaInformationLookUpTable);
        }

        /// <summary>
        /// Not implemented, like the validation rules.
        /// </summary>
        public void SetMemento(IMemento memento)
        {
            throw new NotImplementedException();
        }
    }
}
