/*
 * A condition node with up to three arguments and one unary, binary or ternary operator. Because
 * it is also an IElementCondition, it can be passed as an argument to another condition.
 */
namespace GARDETOR.Common.Database.MetaQuery
{
    public interface ICondition : IMetaQuery, IElementCondition
    {
        IElementCondition Argument1 { get; }
        IElementCondition Argument2 { get; }
        IElementCondition Argument3 { get; }

        MetaQueryDefinition.RelationalOperatorBinary BinaryRelationalOperator { get; }
        MetaQueryDefinition.RelationalOperatorTernary TernaryRelationalOperator { get; }
        MetaQueryDefinition.RelationalOperatorUnary UnaryRelationalOperator { get; }
    }
}
