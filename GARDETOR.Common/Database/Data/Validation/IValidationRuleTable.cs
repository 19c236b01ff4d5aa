using GARDETOR.Common.Core.Data.Validation;

namespace GARDETOR.Common.Database.Data.Validation
{
    /// <summary>
    /// A rule that validates a whole table.
    /// </summary>
    public interface IValidationRuleTable : IValidationRule
    {
    }
}
