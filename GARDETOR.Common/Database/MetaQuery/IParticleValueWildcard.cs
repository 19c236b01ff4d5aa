/*
 * A particle that stands for a wildcard value chosen from MetaQueryDefinition.ValueWildcard.
 */
namespace GARDETOR.Common.Database.MetaQuery
{
    public interface IParticleValueWildcard : IParticle, IMetaQuery
    {
        #region Properties

        MetaQueryDefinition.ValueWildcard ValueWildcard { get; }

        #endregion Properties
    }
}
