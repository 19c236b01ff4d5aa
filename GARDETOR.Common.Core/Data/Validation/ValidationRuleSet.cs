using System.Collections;

namespace GARDETOR.Common.Core.Data.Validation
{
    /// <summary>
    /// A validation rule set.
    /// </summary>
    public class ValidationRuleSet : AValidationRuleSet
    {
        /// <summary>
        /// Initializes a new instance of a ValidationRuleSet.
        /// </summary>
        /// <param name="stopOnFirstInvalidity">Whether or not to stop on the first invalidity.</param>
        /// <param name="validationRules">The validation validationRules.</param>
        public ValidationRuleSet(bool stopOnFirstInvalidity, IEnumerable validationRules) 
                : base(stopOnFirstInvalidity, validationRules)
        {
        }

        /// <summary>
        /// Initializes a new instance of a ValidationRuleSet from the rules given one by one.
        /// </summary>
        public ValidationRuleSet(bool stopOnFirstInvalidity, params IValidationRule[] validationRules)
                : base(stopOnFirstInvalidity, validationRules)
        {
        }
    }
}
