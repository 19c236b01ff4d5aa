/*
 * A table particle addressed by database, namespace and table name, as opposed to a statement
 * reference.
 */
namespace GARDETOR.Common.Database.MetaQuery
{
    public interface IParticleTableName : IParticleTable, IParticle, IMetaQuery, IElementDomain, IElementJoin
    {
        #region Properties

        string DatabaseName { get; }
        string NamespaceName { get; }
        string TableName { get; }

        #endregion Properties
    }
}
