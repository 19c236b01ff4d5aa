namespace GARDETOR.Common.Database.Data.Domain
{
    /// <summary>
    /// A domain that bounds the values of a column.
    /// </summary>
    public interface IColumnDomainRange : IColumnDomain
    {
    }
}
