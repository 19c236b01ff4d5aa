/*
 * Bundles one settable factory for each meta query building block, from statements down to
 * particles, so queries can be composed without naming concrete classes. It also turns a finished
 * IMetaQuery into a string for a given WorkspaceTypeDatabase.
 */
#region Using Directives

using GARDETOR.Common.Database.Data;
using GARDETOR.Common.Database.MetaQuery;

#endregion Using Directives

namespace GARDETOR.Common.Database
{
    public interface IEnvironmentMetaQuery
    {
        IStatementFactory StatementFactory { get; set; }

        IProjectionFactory ProjectionFactory { get; set; }

        IFunctionFactory FunctionFactory { get; set; }

        IConditionFactory ConditionFactory { get; set; }

        IOrderByFactory OrderByFactory { get; set; }

        IAdditionalFactory AdditionalFactory { get; set; }

        IJoinFactory JoinFactory { get; set; }

        IDomainFactory DomainFactory { get; set; }

        IParticleFactory ParticleFactory { get; set; }

        string MetaQueryToString(IMetaQuery metaQuery, WorkspaceTypeDatabase databaseType);
    }
}
