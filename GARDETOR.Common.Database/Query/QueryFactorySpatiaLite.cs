/*
 * Supplies the SpatiaLite dialect to the query factory as a table of keyword, operator, function,
 * quoting and wildcard text. The nested table class fills fields inherited from AMetaToQueryTable
 * in its constructor, each a dictionary keyed by a MetaQueryDefinition enum. The outer constructor
 * builds the table and hands it to the AQueryFactory constructor, which fixes the dialect for the
 * factory's lifetime. Every text entry matches the SQLite table word for word, so the dialect tag
 * is the only thing that tells the two apart.
 */
using GARDETOR.Common.Database.Data;
using GARDETOR.Common.Database.MetaQuery;
using System.Collections.Generic;
using System.Linq;

namespace GARDETOR.Common.Database.Query
{
    /// <summary>
    /// Adds nothing beyond its constructor and private table class, so all behaviour apart from the
    /// dialect words is inherited from AQueryFactory.
    /// </summary>
    internal class QueryFactorySpatiaLite : AQueryFactory
    {
        /// <summary>
        /// Each instance builds its own table, so factories do not share dictionaries.
        /// </summary>
        public QueryFactorySpatiaLite()
            : base(new MetaToSpatiaLiteTable())
        {
        }


        /// <summary>
        /// Private, so only this factory can create the SpatiaLite table.
        /// </summary>
        private class MetaToSpatiaLiteTable : AMetaToQueryTable
        {
            /// <summary>
            /// base() runs before this body, so each assignment below overrides the base
            /// constructor's value for that field.
            /// </summary>
            public MetaToSpatiaLiteTable()
                : base()
            {
                // The only value here that differs from the SQLite table.
                workspaceTypeDatabase = WorkspaceTypeDatabase.SpatiaLite;

                // String literals open and close with a single quote, as in 'abc'.
                stringValueEnvelopeOpen = "'";
                stringValueEnvelopeClose = "'";

                // Names go inside square brackets, a form SQLite-based engines accept for
                // identifiers, e.g. [Order].
                nameEnvelopeOpen = "[";
                nameEnvelopeClose = "]";


                // Multi-word keywords such as SELECT DISTINCT are one string each; the entries
                // after the blank line cover sorting and grouping.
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

                // InnerJoinOnSpatial produces the same INNER JOIN text as InnerJoin; nothing in
                // this table marks a join as spatial.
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

                // Comparisons and the and/or connectives share this table; notEq is written <>,
                // standard SQL inequality.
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

                // The between entry is a two-word array, BETWEEN then AND, in the order of x
                // BETWEEN a AND b.
                relationalOperatorsTernaryContainer
                       = new Dictionary<MetaQueryDefinition.RelationalOperatorTernary, string[]>
                           {
                               { MetaQueryDefinition.RelationalOperatorTernary.between, new string[] { "BETWEEN", "AND" } }
                           };

                // IS NULL and IS NOT NULL come after their operand in SQL, while NOT comes before
                // it.
                relationalOperatorsUnaryContainer = new Dictionary<MetaQueryDefinition.RelationalOperatorUnary, string>
                {
                    { MetaQueryDefinition.RelationalOperatorUnary.notNull, "IS NOT NULL" },
                    { MetaQueryDefinition.RelationalOperatorUnary.isNull, "IS NULL" },
                    { MetaQueryDefinition.RelationalOperatorUnary.not, "NOT" },
                };

                // len uses LENGTH, the SQLite function name, as the SQLite table does.
                functionsZeroParameterContainer = new Dictionary<MetaQueryDefinition.FunctionZeroParameter, string>
                {
                    { MetaQueryDefinition.FunctionZeroParameter.avg, "AVG" },
                    { MetaQueryDefinition.FunctionZeroParameter.count, "COUNT" },
                    { MetaQueryDefinition.FunctionZeroParameter.first, "FIRST NOT IMPLEMENTED" },
                    { MetaQueryDefinition.FunctionZeroParameter.last, "LAST NOT IMPLEMENTED" },
                    { MetaQueryDefinition.FunctionZeroParameter.len, "LENGTH" },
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

                // DISTINCT appears both as this modifier and within the selectDistinct statement
                // keyword.
                projectionModifierContainer = new Dictionary<MetaQueryDefinition.ProjectionModifier, string>
                {
                    { MetaQueryDefinition.ProjectionModifier.distinct, "DISTINCT" },
                    { MetaQueryDefinition.ProjectionModifier.top, "TOP" },
                };

                // In LIKE patterns % matches any run of characters and _ exactly one; for example,
                // %a matches any value ending in a.
                valueWildcardContainer = new Dictionary<MetaQueryDefinition.ValueWildcard, string>
                {
                    { MetaQueryDefinition.ValueWildcard.multipleCharacters, "%" },
                    { MetaQueryDefinition.ValueWildcard.oneCharacter, "_" },
                };
            }
        }
    }
}
