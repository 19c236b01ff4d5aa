namespace GARDETOR.Common.Database.MetaQuery
{
    /// <summary>
    /// The value null in a condition.
    /// </summary>
    public interface IParticleValueNull : IParticleValue
    {
    }
}
