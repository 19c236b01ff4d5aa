namespace GARDETOR.Common.Database.MetaQuery
{
    /// <summary>
    /// A node that may stand in a join.
    /// </summary>
    public interface IElementJoin
    {
    }
}
