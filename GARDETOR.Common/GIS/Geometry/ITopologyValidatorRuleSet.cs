/*
 * Holds an observable rule set whose rules sit in a non-generic list.
 */
using GARDETOR.Common.Core.Data;
using System.Collections;

namespace GARDETOR.Common.GIS.Geometry
{
    public interface ITopologyValidatorRuleSet : IObservableClass
    {
        IList TopologyValidatorRules { get; }
    }
}
