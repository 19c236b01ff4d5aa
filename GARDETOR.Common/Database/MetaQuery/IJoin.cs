/*
 * A join of two elements by a join keyword and a condition. It is itself joinable and can be used
 * as a domain.
 */
namespace GARDETOR.Common.Database.MetaQuery
{
    public interface IJoin : IMetaQuery, IElementJoin, IElementDomain
    {
        MetaQueryDefinition.JoinKeyWord JoinType { get; }

        IElementJoin LeftJoinObject { get; }
        IElementJoin RightJoinObject { get; }

        ICondition Condition { get; }
    }
}
