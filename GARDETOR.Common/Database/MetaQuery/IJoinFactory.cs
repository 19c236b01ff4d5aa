/*
 * Builds an IJoin of two elements with a join type, with or without an explicit condition.
 */
namespace GARDETOR.Common.Database.MetaQuery
{
    public interface IJoinFactory
    {
        IJoin Create(
                        MetaQueryDefinition.JoinKeyWord joinType,
                        IElementJoin leftJoinTable,
                        IElementJoin rightJoinTable);

        IJoin Create(
                        MetaQueryDefinition.JoinKeyWord joinType,
                        IElementJoin leftJoinTable,
                        IElementJoin rightJoinTable,
                        ICondition condition);
    }
}
