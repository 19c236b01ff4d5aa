/*
 * Reports one validation: the geometry checked, the rule set used, an overall verdict, and a flag
 * per rule.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using GARDETOR.Common.Core.Data;
using GARDETOR.Common.GIS.Cartography;


namespace GARDETOR.Common.GIS.Geometry
{
    public interface IGeometryValidatorResult
    {
        IGeometry ValidatedGeometry { get; }
        bool IsValid { get; }
        IGeometryValidatorRuleSet RuleSet { get; }
        bool ViolatesMatchingTargetGeometryTypeRule { get; }
        bool ViolatesEmptyGeometryRule { get; }
        bool ViolatesSelfIntersectionRule { get; }
        /// <summary>
        /// Self-intersection violations give point and two-part tuples, and the minimum and maximum
        /// distance violations give the offending point pairs.
        /// </summary>
        IList<Tuple<IPoint, ICurve, ICurve>> ViolatingSelfIntersectionSets { get; }
        bool ViolatesVertexDistanceMinimumRule { get; }
        IList<Tuple<IPoint, IPoint>> ViolatingVertexDistanceMinimumPointSets { get; }
        bool ViolatesVertexDistanceMaximumRule { get; }
        IList<Tuple<IPoint, IPoint>> ViolatingVertexDistanceMaximumPointSets { get; }
    }
}
