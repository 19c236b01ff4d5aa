/*
 * A column reference qualified by database, namespace, table and table alias, with its own alias.
 * It can be used in projections, conditions and functions.
 */
namespace GARDETOR.Common.Database.MetaQuery
{
    public interface IParticleColumn : IParticle, IMetaQuery, IElementProjection, IElementCondition, IElementFunction
    {
        #region Properties

        string DatabaseName { get; }
        string NamespaceName { get; }
        string TableName { get; }

        string TableAlias { get; }
        string ColumnName { get; }
        string AliasName { get; }

        #endregion Properties
    }
}
