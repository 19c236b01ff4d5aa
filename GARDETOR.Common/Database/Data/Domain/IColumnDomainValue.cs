namespace GARDETOR.Common.Database.Data.Domain
{
    /// <summary>
    /// A value of a domain and the name it is shown by.
    /// </summary>
    public interface IColumnDomainValue
    {
        string Name { get; }
        object Value { get; }
    }
}
