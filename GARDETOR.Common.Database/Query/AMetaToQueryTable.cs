/*
 * Holds lookup tables that map each meta-query enum (statement keywords, joins, combinations,
 * relational operators, functions, projection modifiers, value wildcards) to the SQL text of one
 * database dialect, and answers IMetaToQueryTable requests with plain dictionary lookups. Nothing
 * in this class fills the dictionaries, the envelopes or WorkspaceTypeDatabase; a subclass must
 * set them before any getter is called. Query factories such as AQueryFactory call these getters
 * while walking a meta-query tree and paste the returned texts straight into the generated SQL.
 */
namespace GARDETOR.Common.Database.Query {
    using GARDETOR.Common.Database.Data;
    using System.Collections.Generic;

    using static GARDETOR.Common.Database.MetaQuery.MetaQueryDefinition;

    /// <summary>
    /// Abstract Class for IMetaToQueryTable.
    /// Delivers dictionaries for the common sql keywords.
    /// </summary>
    public abstract class AMetaToQueryTable : IMetaToQueryTable {
        #region Protected

        /// <summary>
        /// WorkspaceTypeDatabase.
        /// </summary>
        protected WorkspaceTypeDatabase workspaceTypeDatabase;
        #region Containers

        /// <summary>
        /// Container.
        /// </summary>
        protected Dictionary<StatementKeyWord, string> statementKeyWordsContainer;

        /// <summary>
        /// Container.
        /// </summary>
        protected Dictionary<JoinKeyWord, string> joinKeyWordsContainer;

        /// <summary>
        /// Container.
        /// </summary>
        protected Dictionary<CombinationalKeyWord, string> combinationalKeyWordsContainer;

        /// <summary>
        /// Container.
        /// </summary>
        protected Dictionary<RelationalOperatorBinary, string> relationalOperatorsBinaryContainer;

        /// <summary>
        /// Container.
        /// </summary>
        protected Dictionary<RelationalOperatorTernary, string[]> relationalOperatorsTernaryContainer;

        /// <summary>
        /// Container.
        /// </summary>
        protected Dictionary<RelationalOperatorUnary, string> relationalOperatorsUnaryContainer;

        /// <summary>
        /// Container.
        /// </summary>
        protected Dictionary<FunctionZeroParameter, string> functionsZeroParameterContainer;

        /// <summary>
        /// Container.
        /// </summary>
        protected Dictionary<FunctionOneParameter, string> functionsOneParameterContainer;

        /// <summary>
        /// Container.
        /// </summary>
        protected Dictionary<FunctionTwoParameter, string> functionsTwoParameterContainer;

        /// <summary>
        /// Container.
        /// </summary>
        protected Dictionary<ProjectionModifier, string> projectionModifierContainer;

        /// <summary>
        /// Container.
        /// </summary>
        protected Dictionary<ValueWildcard, string> valueWildcardContainer;
        #endregion

        #region Data members

        /// <summary>
        /// ReadOnly Property.
        /// </summary>
        WorkspaceTypeDatabase IMetaToQueryTable.WorkspaceTypeDatabase =>
                                                                    this.workspaceTypeDatabase;
        #endregion

        #endregion
        #region Envelopes
        /// <summary>
        /// These are the enclosing texts for string literals and identifiers. They default to
        /// empty, so a subclass that leaves them unchanged gets values and names written without
        /// enclosing characters. AQueryFactory also uses the closing string envelope to escape
        /// values, and escapes nothing while it is empty.
        /// </summary>
        protected string stringValueEnvelopeOpen = "";
        protected string stringValueEnvelopeClose = "";
        protected string nameEnvelopeOpen = "";
        protected string nameEnvelopeClose = "";
        #endregion

        #region Methods
        /// <summary>
        /// These are explicit interface implementations, so the members can be reached only through
        /// an IMetaToQueryTable reference, not through the class or subclass type. The envelope
        /// getters return the fields above unchanged.
        /// </summary>
        string IMetaToQueryTable.GetNameEnvelopeOpen() {
            return this.nameEnvelopeOpen;
        }
        string IMetaToQueryTable.GetNameEnvelopeClose() {
            return this.nameEnvelopeClose;
        }
        string IMetaToQueryTable.GetStringValueEnvelopeOpen() {
            return this.stringValueEnvelopeOpen;
        }
        string IMetaToQueryTable.GetStringValueEnvelopeClose() {
            return this.stringValueEnvelopeClose;
        }
        /// <summary>
        /// Each lookup uses the Dictionary indexer. An enum value the subclass did not register
        /// throws KeyNotFoundException, and a container left null throws NullReferenceException.
        /// AQueryFactory skips None values of most enums before calling, so None needs no entry
        /// there.
        /// </summary>
        string IMetaToQueryTable.GetValueWildcard(ValueWildcard valueWildcard) {
            return this.valueWildcardContainer[valueWildcard];
        }
        string IMetaToQueryTable.GetCombinationalKeyWord(CombinationalKeyWord combinationalKeyWord) {
            return this.combinationalKeyWordsContainer[combinationalKeyWord];
        }
        string IMetaToQueryTable.GetFunctionZeroParameter(FunctionZeroParameter statementZeroParamFunction) {
            return this.functionsZeroParameterContainer[statementZeroParamFunction];
        }
        string IMetaToQueryTable.GetFunctionOneParameter(FunctionOneParameter statementOneParamFunction) {
            return this.functionsOneParameterContainer[statementOneParamFunction];
        }
        string IMetaToQueryTable.GetFunctionTwoParameter(FunctionTwoParameter statementTwoParamFunction) {
            return this.functionsTwoParameterContainer[statementTwoParamFunction];
        }
        string IMetaToQueryTable.GetJoinKeyWord(JoinKeyWord joinKeyWord) {
            return this.joinKeyWordsContainer[joinKeyWord];
        }
        string IMetaToQueryTable.GetProjectionModifier(ProjectionModifier projectionModifier) {
            return this.projectionModifierContainer[projectionModifier];
        }
        string IMetaToQueryTable.GetRelationalOperatorUnary(RelationalOperatorUnary unaryStatementRelationalOperator) {
            return this.relationalOperatorsUnaryContainer[unaryStatementRelationalOperator];
        }
        string IMetaToQueryTable.GetRelationalOperatorBinary(RelationalOperatorBinary binaryStatementRelationalOperator) {
            return this.relationalOperatorsBinaryContainer[binaryStatementRelationalOperator];
        }
        /// <summary>
        /// This returns the two connecting texts of a ternary operator. AQueryFactory writes
        /// element 0 between the first and second argument and element 1 between the second and
        /// third, so every registered array needs at least two entries.
        /// </summary>
        string[] IMetaToQueryTable.GetRelationalOperatorTernary(RelationalOperatorTernary ternaryStatementRelationalOperator) {
            return this.relationalOperatorsTernaryContainer[ternaryStatementRelationalOperator];
        }
        /// <summary>
        /// Besides the leading statement verb, AQueryFactory reads this table for the Alias, From,
        /// Where, On, Group, Having, Order, Ascending and Descending keywords. A dialect needs
        /// entries for every one of these that its queries reach.
        /// </summary>
        string IMetaToQueryTable.GetStatementKeyWord(StatementKeyWord statementKeyWord) {
            return this.statementKeyWordsContainer[statementKeyWord];
        }
        #endregion
    }
}
