using System.Collections;

namespace GARDETOR.Common.Core.Data.Validation
{
    /// <summary>
    /// The result of a rule set; it enumerates the results of its rules.
    /// </summary>
    public interface IValidationResultRuleSet : IValidationResult, IEnumerable
    {
    }
}
