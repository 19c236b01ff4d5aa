/*
 * Bundles the outcome of one run of a rule set: an overall validity flag, the rule set that
 * produced it, and the individual results in rule order. AValidationRuleSet.Validate builds one
 * per call, and callers enumerate it or read the joined failure messages.
 */
using System.Collections;
using System.Collections.Generic;
using System.Text;

namespace GARDETOR.Common.Core.Data.Validation
{
    public class ValidationResultRuleSet : IValidationResultRuleSet
    {
        private IEnumerable _validationResults;
        private IValidationRuleSet _validationRuleSet;

        public ValidationResultRuleSet(bool isValid, IValidationRuleSet validationRuleSet, IEnumerable validationResults)
        {
            // The flag is stored as passed; it is not recomputed from validationResults.
            IsValid = isValid;
            ValidationRule = validationRuleSet;
            // A null list becomes an empty one, so enumeration and ErrorMessage yield nothing
            // instead of throwing.
            if(validationResults == null)
            {
                validationResults = new List<IValidationResult>();
            }
            _validationResults = validationResults;            
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return _validationResults.GetEnumerator();
        }

        public bool IsValid { get; }

        public string ErrorMessage
        {
            get
            {
                // Rebuilt on every read: each invalid result adds its message plus a line break,
                // so failures "A" and "B" give "A", newline, "B", newline; all valid gives "".
                StringBuilder sb = new StringBuilder();
                foreach(IValidationResult validationResult in _validationResults)
                {
                    if(!validationResult.IsValid)
                    {
                        sb.AppendLine(validationResult.ErrorMessage);
                    }
                }
                return sb.ToString();
            }
        }

        public IValidationRule ValidationRule { get; }
    }
}
