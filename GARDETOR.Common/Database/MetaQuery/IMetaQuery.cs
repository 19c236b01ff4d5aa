namespace GARDETOR.Common.Database.MetaQuery
{
    /// <summary>
    /// Common base of every node of a meta query.
    /// </summary>
    public interface IMetaQuery
    {
    }
}
