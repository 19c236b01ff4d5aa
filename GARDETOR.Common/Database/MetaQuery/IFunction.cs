/*
 * A function applied to a column or element, with zero, one or two parameters and an alias. It can
 * be used both in projections and in conditions.
 */
namespace GARDETOR.Common.Database.MetaQuery
{
    public interface IFunction : IMetaQuery, IElementProjection, IElementCondition
    {
        IElementFunction Element { get; }

        string Alias { get; }

        MetaQueryDefinition.FunctionZeroParameter FunctionZeroParameterKeyWord { get; }
        MetaQueryDefinition.FunctionOneParameter FunctionOneParameterKeyWord { get; }
        MetaQueryDefinition.FunctionTwoParameter FunctionTwoParameterKeyWord { get; }

        IParticleValue Parameter1 { get; }
        IParticleValue Parameter2 { get; }
    }
}
