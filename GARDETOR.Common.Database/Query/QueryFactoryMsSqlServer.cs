/*
 * Supplies the SQL Server dialect to the query factory as a table of keyword, operator, function,
 * quoting and wildcard text. The nested table class does all its work in its constructor, filling
 * fields inherited from AMetaToQueryTable with dictionaries keyed by the MetaQueryDefinition
 * enums. The outer constructor builds that table and hands it to the AQueryFactory constructor, so
 * the dialect is fixed once the factory exists. No query text is assembled here; only the words
 * that go into it are defined.
 */
using GARDETOR.Common.Database.Data;
using GARDETOR.Common.Database.MetaQuery;
using System.Collections.Generic;
using System.Linq;

namespace GARDETOR.Common.Database.Query
{
    /// <summary>
    /// Declares no members beyond its constructor and the private table class, so all its behaviour
    /// apart from the dialect words comes from AQueryFactory.
    /// </summary>
    internal class QueryFactoryMsSqlServer : AQueryFactory
    {
        /// <summary>
        /// Each factory instance builds its own table object, so two factories never share the same
        /// dictionaries.
        /// </summary>
        public QueryFactoryMsSqlServer()
            : base(new MetaToMsSqlServerTable())
        {
        }


        /// <summary>
        /// Private, so only this factory can create the SQL Server table.
        /// </summary>
        private class MetaToMsSqlServerTable : AMetaToQueryTable
        {
            /// <summary>
            /// base() runs before this body, so each field assigned here replaces whatever the base
            /// constructor left in it.
            /// </summary>
            public MetaToMsSqlServerTable()
                : base()
            {
                workspaceTypeDatabase = WorkspaceTypeDatabase.MsSqlServer;

                // Both ends of a string literal are a single quote, giving the SQL literal form
                // 'abc'.
                stringValueEnvelopeOpen = "'";
                stringValueEnvelopeClose = "'";

                // Names are enclosed in square brackets, which SQL Server accepts around
                // identifiers, e.g. [Order] for a column called Order.
                nameEnvelopeOpen = "[";
                nameEnvelopeClose = "]";

                // Multi-word keywords such as INSERT INTO and GROUP BY are stored as a single
                // string. The entries after the blank line cover the sorting and grouping clauses.
                statementKeyWordsContainer = new Dictionary<MetaQueryDefinition.StatementKeyWord, string>
                {
                    { MetaQueryDefinition.StatementKeyWord.AlterDatabase, "ALTER DATABASE" },
                    { MetaQueryDefinition.StatementKeyWord.AlterTable, "ALTER TABLE" },
                    { MetaQueryDefinition.StatementKeyWord.alias, "AS" },
                    { MetaQueryDefinition.StatementKeyWord.CreateDatabase, "CREATE DATABASE" },
                    { MetaQueryDefinition.StatementKeyWord.CreateIndex, "CREATE INDEX" },
                    { MetaQueryDefinition.StatementKeyWord.CreateTable, "CREATE TABLE" },
                    { MetaQueryDefinition.StatementKeyWord.delete, "DELETE" },
                    { MetaQueryDefinition.StatementKeyWord.DropIndex, "DROP INDEX" },
                    { MetaQueryDefinition.StatementKeyWord.DropTable, "DROP TABLE" },
                    { MetaQueryDefinition.StatementKeyWord.from, "FROM" },
                    { MetaQueryDefinition.StatementKeyWord.insert, "INSERT INTO" },
                    { MetaQueryDefinition.StatementKeyWord.into, "INTO" },
                    { MetaQueryDefinition.StatementKeyWord.on, "ON" },
                    { MetaQueryDefinition.StatementKeyWord.select, "SELECT" },
                    { MetaQueryDefinition.StatementKeyWord.selectDistinct, "SELECT DISTINCT" },
                    { MetaQueryDefinition.StatementKeyWord.set, "SET" },
                    { MetaQueryDefinition.StatementKeyWord.update, "UPDATE" },
                    { MetaQueryDefinition.StatementKeyWord.values, "VALUES" },
                    { MetaQueryDefinition.StatementKeyWord.where, "WHERE" },

                    { MetaQueryDefinition.StatementKeyWord.asc, "ASC" },
                    { MetaQueryDefinition.StatementKeyWord.desc, "DESC" },
                    { MetaQueryDefinition.StatementKeyWord.groupBy, "GROUP BY" },
                    { MetaQueryDefinition.StatementKeyWord.having, "HAVING" },
                    { MetaQueryDefinition.StatementKeyWord.orderBy, "ORDER BY" },
                };

                // InnerJoinOnSpatial and InnerJoin map to the same INNER JOIN text, so in this
                // dialect both enum members produce an identical keyword.
                joinKeyWordsContainer = new Dictionary<MetaQueryDefinition.JoinKeyWord, string>
                {
                    { MetaQueryDefinition.JoinKeyWord.FullJoin, "FULL JOIN" },
                    { MetaQueryDefinition.JoinKeyWord.InnerJoinOnSpatial, "INNER JOIN" },
                    { MetaQueryDefinition.JoinKeyWord.InnerJoin, "INNER JOIN" },
                    { MetaQueryDefinition.JoinKeyWord.LeftOuterJoin, "LEFT OUTER JOIN" },
                    { MetaQueryDefinition.JoinKeyWord.RightOuterJoin, "RIGHT OUTER JOIN" },
                };

                combinationalKeyWordsContainer = new Dictionary<MetaQueryDefinition.CombinationalKeyWord, string>
                {
                    { MetaQueryDefinition.CombinationalKeyWord.union, "UNION" },
                    { MetaQueryDefinition.CombinationalKeyWord.unionAll, "UNION ALL" },
                };

                // The logical connectives and/or sit in this table alongside the comparisons;
                // notEq is written as <>, the standard SQL inequality.
                relationalOperatorsBinaryContainer = new Dictionary<MetaQueryDefinition.RelationalOperatorBinary, string>
                {
                    { MetaQueryDefinition.RelationalOperatorBinary.and, "AND" },
                    { MetaQueryDefinition.RelationalOperatorBinary.eq, "=" },
                    { MetaQueryDefinition.RelationalOperatorBinary.gt, ">" },
                    { MetaQueryDefinition.RelationalOperatorBinary.gte, ">=" },
                    { MetaQueryDefinition.RelationalOperatorBinary.inn, "IN" },
                    { MetaQueryDefinition.RelationalOperatorBinary.lt, "<" },
                    { MetaQueryDefinition.RelationalOperatorBinary.lte, "<=" },
                    { MetaQueryDefinition.RelationalOperatorBinary.like, "LIKE" },
                    { MetaQueryDefinition.RelationalOperatorBinary.notLike, "NOT LIKE" },
                    { MetaQueryDefinition.RelationalOperatorBinary.notEq, "<>" },
                    { MetaQueryDefinition.RelationalOperatorBinary.or, "OR" },
                };

                // Values are word arrays rather than single strings; between holds BETWEEN then
                // AND, matching the order in x BETWEEN a AND b.
                relationalOperatorsTernaryContainer
                       = new Dictionary<MetaQueryDefinition.RelationalOperatorTernary, string[]>
                           {
                               { MetaQueryDefinition.RelationalOperatorTernary.between, new string[] { "BETWEEN", "AND" } }
                           };

                // IS NULL and IS NOT NULL follow their operand in SQL, while NOT comes before it.
                relationalOperatorsUnaryContainer = new Dictionary<MetaQueryDefinition.RelationalOperatorUnary, string>
                {
                    { MetaQueryDefinition.RelationalOperatorUnary.notNull, "IS NOT NULL" },
                    { MetaQueryDefinition.RelationalOperatorUnary.isNull, "IS NULL" },
                    { MetaQueryDefinition.RelationalOperatorUnary.not, "NOT" },
                };

                // len maps to LEN, the SQL Server name for string length; this entry is where the
                // table differs from the SQLite and SpatiaLite ones.
                functionsZeroParameterContainer = new Dictionary<MetaQueryDefinition.FunctionZeroParameter, string>
                {
                    { MetaQueryDefinition.FunctionZeroParameter.avg, "AVG" },
                    { MetaQueryDefinition.FunctionZeroParameter.count, "COUNT" },
                    { MetaQueryDefinition.FunctionZeroParameter.first, "FIRST NOT IMPLEMENTED" },
                    { MetaQueryDefinition.FunctionZeroParameter.last, "LAST NOT IMPLEMENTED" },
                    { MetaQueryDefinition.FunctionZeroParameter.len, "LEN" },
                    { MetaQueryDefinition.FunctionZeroParameter.lower, "LOWER" },
                    { MetaQueryDefinition.FunctionZeroParameter.max, "MAX" },
                    { MetaQueryDefinition.FunctionZeroParameter.min, "MIN" },
                    { MetaQueryDefinition.FunctionZeroParameter.sum, "SUM" },
                    { MetaQueryDefinition.FunctionZeroParameter.upper, "UPPER" },
                };

                // round is the only one-parameter entry.
                functionsOneParameterContainer = new Dictionary<MetaQueryDefinition.FunctionOneParameter, string>
                {
                    { MetaQueryDefinition.FunctionOneParameter.round, "ROUND" },
                };

                functionsTwoParameterContainer = new Dictionary<MetaQueryDefinition.FunctionTwoParameter, string>
                {
                    { MetaQueryDefinition.FunctionTwoParameter.substring, "SUBSTRING" },
                    { MetaQueryDefinition.FunctionTwoParameter.mod, "NOT IMPLEMENTED" },
                };

                // DISTINCT is reachable both through this modifier and through the selectDistinct
                // statement keyword.
                projectionModifierContainer = new Dictionary<MetaQueryDefinition.ProjectionModifier, string>
                {
                    { MetaQueryDefinition.ProjectionModifier.distinct, "DISTINCT" },
                    { MetaQueryDefinition.ProjectionModifier.top, "TOP" },
                };

                // LIKE wildcards: % matches any run of characters and _ exactly one, so a%_
                // matches values of at least two characters starting with a.
                valueWildcardContainer = new Dictionary<MetaQueryDefinition.ValueWildcard, string>
                {
                    { MetaQueryDefinition.ValueWildcard.multipleCharacters, "%" },
                    { MetaQueryDefinition.ValueWildcard.oneCharacter, "_" },
                };
            }
        }
    }
}
