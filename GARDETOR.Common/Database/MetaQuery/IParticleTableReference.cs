/*
 * A table particle that wraps another meta query, such as a sub-statement.
 */
namespace GARDETOR.Common.Database.MetaQuery
{
    public interface IParticleTableReference : IParticleTable, IParticle, IMetaQuery, IElementDomain, IElementJoin
    {
        IMetaQuery TableElement { get; }
    }
}
