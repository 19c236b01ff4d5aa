/*
 * A full query statement with a type keyword, projection, domain, condition, additional clauses
 * and join. It can hold child statements joined by a combinational keyword, and it can carry raw
 * per-database text. Because it is an IElementCondition, it can appear inside a condition.
 */
#region Using Directives

using System.Collections.Generic;

#endregion Using Directives

namespace GARDETOR.Common.Database.MetaQuery
{
    public interface IStatement : IMetaQuery, IElementCondition
    {
        #region Properties

        MetaQueryDefinition.StatementKeyWord StatementType { get; }

        List<IStatement> Statements { get; }

        IProjection Projection { get; }

        IDomain Domain { get; }

        ICondition Condition { get; }

        IAdditional Additional { get; }

        IJoin Join { get; }

        MetaQueryDefinition.CombinationalKeyWord CombinationalKeyWord { get; }

        IRawQueryDictonary RawQueryDictonary { get; }

        #endregion Properties
    }
}
