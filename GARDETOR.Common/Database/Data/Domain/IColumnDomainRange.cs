namespace GARDETOR.Common.Database.Data.Domain
{
    /// <summary>
    /// A domain that bounds the values of a column; MinValue and MaxValue are read untyped.
    /// </summary>
    public interface IColumnDomainRange : IColumnDomain, GARDETOR.Common.Core.Data.Validation.IValidationRuleValueRange
    {
    }
}
