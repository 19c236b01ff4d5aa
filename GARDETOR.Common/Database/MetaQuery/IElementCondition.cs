namespace GARDETOR.Common.Database.MetaQuery
{
    /// <summary>
    /// A node that may stand in a condition.
    /// </summary>
    public interface IElementCondition
    {
    }
}
