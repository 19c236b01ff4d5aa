/*
 * Builds IProjection from one or more elements, optionally with a modifier. When a modifier takes
 * a parameter, it can be supplied as a plain object or as an IParticleValue, and those two
 * overloads differ only in that respect.
 */
namespace GARDETOR.Common.Database.MetaQuery
{
    public interface IProjectionFactory
    {
        IProjection Create(IElementProjection projectionElement);
        IProjection Create(IElementProjection[] projectionElements);

        IProjection Create(
                            MetaQueryDefinition.ProjectionModifier projectionModifier,
                            IElementProjection[] projectionElements);

        IProjection Create(
                            MetaQueryDefinition.ProjectionModifier projectionModifier,
                            object parameter,
                            IElementProjection[] projectionElements);

        IProjection Create(
                            MetaQueryDefinition.ProjectionModifier projectionModifier,
                            IParticleValue parameter,
                            IElementProjection[] projectionElements);
    }
}
