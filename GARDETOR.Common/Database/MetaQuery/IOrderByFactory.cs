/*
 * Builds an ordering item from a column name or a column particle, with explicit ascending and
 * descending variants and a plain variant that states no direction.
 */
namespace GARDETOR.Common.Database.MetaQuery
{
    public interface IOrderByFactory
    {
        IOrderBy Create(string columnName);
        IOrderBy Create(IParticleColumn column);

        IOrderBy CreateAscending(string columnName);
        IOrderBy CreateAscending(IParticleColumn column);

        IOrderBy CreateDescending(string columnName);
        IOrderBy CreateDescending(IParticleColumn column);
    }
}
