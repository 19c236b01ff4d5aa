/*
 * The selected elements of a query, with a modifier and its value parameter.
 */
namespace GARDETOR.Common.Database.MetaQuery
{
    public interface IProjection : IMetaQuery
    {
        #region Properties

        IElementProjection[] Elements { get; }

        MetaQueryDefinition.ProjectionModifier ProjectionModifier { get; }
        IParticleValue Parameter { get; }

        #endregion Properties
    }
}
