namespace GARDETOR.Common.Database.MetaQuery
{
    /// <summary>
    /// A leaf of a meta query: a column, a table or a value.
    /// </summary>
    public interface IParticle
    {
    }
}
