/*
 * Validates one geometry against a topology rule set, given the feature it comes from.
 */
using GARDETOR.Common.GIS.Data;

namespace GARDETOR.Common.GIS.Geometry
{
    public interface ITopologyValidator
    {
        ITopologyValidatorResult Validate(ITopologyValidatorRuleSet ruleSet, IGeometry geometry, IFeature geometrySource);
    }
}
