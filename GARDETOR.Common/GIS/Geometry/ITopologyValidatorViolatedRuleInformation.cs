/*
 * Links one violated rule to the feature pairs that break it.
 */
using System.Collections;
using System.Collections.Generic;
using GARDETOR.Common.Core.Data;
using GARDETOR.Common.GIS.Data;

namespace GARDETOR.Common.GIS.Geometry
{
    public interface ITopologyValidatorViolatedRuleInformation
    {
        ITopologyValidatorRule ViolatedRule { get; }
        IList<ITopologyFeatureTuple> ViolatingFeatures { get; }
    }
}
