/*
 * Defines a topology rule with a display name, a validation mode, a relation, and the feature
 * tables on its left and right side.
 */
using GARDETOR.Common.GIS.Data;
using System.Collections.Generic;
using GARDETOR.Common.GIS.Cartography;


namespace GARDETOR.Common.GIS.Geometry
{
    public interface ITopologyValidatorRule
    {
        string DisplayName { get; }
        TopologyValidatorRuleValidationMode ValidationMode { get; }
        TopologyValidatorRuleRelation Relation { get; }
        /// <summary>
        /// The left and right lists are what ITopologyFeatureTuple's LeftFeature and RightFeature
        /// are drawn from.
        /// </summary>
        IList<IFeatureTable> GeometrySourcesLeft { get; }
        IList<IFeatureTable> GeometrySourcesRight { get; }
    }
}
