using GARDETOR.Common.Database.Data;
using static GARDETOR.Common.Database.MetaQuery.MetaQueryDefinition;

namespace GARDETOR.Common.Database.Query
{
    /// <summary>
    /// Interface representing an <see cref="IMetaToQueryTable"/>. The table translates meta query elements into the query language of a database type.
    /// </summary>
    public interface IMetaToQueryTable
    {
        #region Properties

        /// <summary>
        /// Gets the workspace type database.
        /// </summary>
        /// <value>
        /// The workspace type database.
        /// </value>
        WorkspaceTypeDatabase WorkspaceTypeDatabase { get; }

        #endregion Properties

        #region Methods

        /// <summary>
        /// Gets the text opening a name.
        /// </summary>
        string GetNameEnvelopeOpen();

        /// <summary>
        /// Gets the text closing a name.
        /// </summary>
        string GetNameEnvelopeClose();

        /// <summary>
        /// Gets the text opening a string value.
        /// </summary>
        string GetStringValueEnvelopeOpen();

        /// <summary>
        /// Gets the text closing a string value.
        /// </summary>
        string GetStringValueEnvelopeClose();

        /// <summary>
        /// Gets the text of the specified value wildcard.
        /// </summary>
        string GetValueWildcard(ValueWildcard valueWildcard);

        /// <summary>
        /// Gets the text of the specified combinational key word.
        /// </summary>
        string GetCombinationalKeyWord(CombinationalKeyWord combinationalKeyWord);

        /// <summary>
        /// Gets the text of the specified function without parameters.
        /// </summary>
        string GetFunctionZeroParameter(FunctionZeroParameter statementZeroParamFunction);

        /// <summary>
        /// Gets the text of the specified function with one parameter.
        /// </summary>
        string GetFunctionOneParameter(FunctionOneParameter statementOneParamFunction);

        /// <summary>
        /// Gets the text of the specified function with two parameters.
        /// </summary>
        string GetFunctionTwoParameter(FunctionTwoParameter statementTwoParamFunction);

        /// <summary>
        /// Gets the text of the specified join key word.
        /// </summary>
        string GetJoinKeyWord(JoinKeyWord joinKeyWord);

        /// <summary>
        /// Gets the text of the specified projection modifier.
        /// </summary>
        string GetProjectionModifier(ProjectionModifier projectionModifier);

        /// <summary>
        /// Gets the text of the specified unary relational operator.
        /// </summary>
        string GetRelationalOperatorUnary(RelationalOperatorUnary unaryStatementRelationalOperator);

        /// <summary>
        /// Gets the text of the specified binary relational operator.
        /// </summary>
        string GetRelationalOperatorBinary(RelationalOperatorBinary binaryStatementRelationalOperator);

        /// <summary>
        /// Gets the text parts of the specified ternary relational operator.
        /// </summary>
        string[] GetRelationalOperatorTernary(RelationalOperatorTernary ternaryStatementRelationalOperator);

        /// <summary>
        /// Gets the text of the specified statement key word.
        /// </summary>
        string GetStatementKeyWord(StatementKeyWord statementKeyWord);

        #endregion Methods
    }
}
