/*
 * Builds ICondition objects for unary, binary and ternary operators. Each arity has an overload
 * that takes a column name with plain object values, and one that takes ready-made
 * IElementCondition or IParticleValue parts.
 */
#region Using Directives

using System.Collections.Generic;

#endregion Using Directives

namespace GARDETOR.Common.Database.MetaQuery
{
    public interface IConditionFactory
    {
        ICondition Create(string columnName, MetaQueryDefinition.RelationalOperatorUnary unaryRelationalOperator);
        ICondition Create(IElementCondition argument, MetaQueryDefinition.RelationalOperatorUnary unaryRelationalOperator);

        ICondition Create(string columnName, MetaQueryDefinition.RelationalOperatorBinary binaryRelationalOperator, object argument2);
        ICondition Create(IElementCondition argument1, MetaQueryDefinition.RelationalOperatorBinary binaryRelationalOperator, IElementCondition argument2);
        /// <summary>
        /// Applies one binary operator across a whole sequence of elements instead of just two
        /// arguments.
        /// </summary>
        ICondition Create(MetaQueryDefinition.RelationalOperatorBinary binaryRelationalOperator, IEnumerable<IElementCondition> elements);

        ICondition Create(
                                IElementCondition argument1,
                                MetaQueryDefinition.RelationalOperatorTernary ternaryRelationalOperator,
                                IParticleValue argument2,
                                IParticleValue argument3);
        ICondition Create(
                                string columnName,
                                MetaQueryDefinition.RelationalOperatorTernary ternaryRelationalOperator,
                                object argument2,
                                object argument3);

        /// <summary>
        /// Builds a condition that searches one expression across the given columns, combining the
        /// per-column tests with OR when connectUsingOr is true.
        /// </summary>
        ICondition Create(string searchExpression, System.Collections.IEnumerable columns, bool connectUsingOr);
    }
}
