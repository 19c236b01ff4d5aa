namespace GARDETOR.Common.Database.MetaQuery
{
    /// <summary>
    /// A node that may stand in a projection.
    /// </summary>
    public interface IElementProjection
    {
    }
}
