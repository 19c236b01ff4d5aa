/*
 * Base table particle that carries a table alias and can be used as a domain or as one side of a
 * join.
 */
namespace GARDETOR.Common.Database.MetaQuery
{
    public interface IParticleTable : IParticle, IMetaQuery, IElementDomain, IElementJoin
    {
        #region Properties

        string TableAlias { get; }

        #endregion Properties
    }
}
