namespace GARDETOR.Common.Database.MetaQuery
{
    /// <summary>
    /// A node that may stand as an argument of a function.
    /// </summary>
    public interface IElementFunction
    {
    }
}
