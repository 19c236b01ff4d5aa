namespace GARDETOR.Common.Database.MetaQuery
{
    /// <summary>
    /// A node that may stand in the domain (FROM part) of a statement.
    /// </summary>
    public interface IElementDomain
    {
    }
}
