/*
 * Reports a topology check: an overall verdict, the rule set used, and one entry per violated
 * rule.
 */
using System.Collections;
using System.Collections.Generic;
using GARDETOR.Common.Core.Data;
using GARDETOR.Common.GIS.Data;

namespace GARDETOR.Common.GIS.Geometry
{
    public interface ITopologyValidatorResult
    {
        bool IsValid { get; }
        ITopologyValidatorRuleSet RuleSet { get; }
        IList<ITopologyValidatorViolatedRuleInformation> ViolatedTopologyRules { get; }
    }
}
