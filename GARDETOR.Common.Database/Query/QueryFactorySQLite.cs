/*
 * Supplies the SQLite dialect to the query factory as a table of keyword, operator, function,
 * quoting and wildcard text. The nested table class fills fields inherited from AMetaToQueryTable
 * inside its constructor, each a dictionary keyed by a MetaQueryDefinition enum. The outer
 * constructor builds that table and passes it to the AQueryFactory constructor, so the dialect is
 * fixed when the factory is made. Nothing here assembles queries; it only defines the words used
 * in them.
 */
using GARDETOR.Common.Database.Data;
using GARDETOR.Common.Database.MetaQuery;
using System.Collections.Generic;
using System.Linq;

namespace GARDETOR.Common.Database.Query
{
    /// <summary>
    /// Has no members beyond its constructor and the private table class, so all its behaviour
    /// apart from the dialect words comes from AQueryFactory.
    /// </summary>
    internal class QueryFactorySQLite : AQueryFactory
    {
        /// <summary>
        /// A fresh table is created for each factory instance, so no dictionaries are shared
        /// between factories.
        /// </summary>
        public QueryFactorySQLite()
            : base(new MetaToSQLiteTable())
        {
        }


        /// <summary>
        /// Private, so only this factory can create the SQLite table.
        /// </summary>
        private class MetaToSQLiteTable : AMetaToQueryTable
        {
            /// <summary>
            /// base() runs first, so every field assigned in this body overrides what the base
            /// constructor set.
            /// </summary>
            public MetaToSQLiteTable()
                : base()
            {
                // Tags the table with the SQLite dialect value.
                workspaceTypeDatabase = WorkspaceTypeDatabase.SQLite;


                // Single quotes open and close string literals, as in 'abc'.
                stringValueEnvelopeOpen = "'";
                stringValueEnvelopeClose = "'";

                // Square brackets enclose names; SQLite accepts this bracket form for identifiers,
                // e.g. [Order].
                nameEnvelopeOpen = "[";
                nameEnvelopeClose = "]";


                // Multi-word keywords like ORDER BY are kept as one string. The group after the
                // blank line holds the sorting and grouping clauses.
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

                // The spatial and plain inner joins both map to INNER JOIN, so they yield the same
                // text in this dialect.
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

                // The and/or connectives are stored with the comparison operators; notEq uses <>,
                // the standard SQL inequality.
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

                // Values are arrays of words; between holds BETWEEN followed by AND, the order
                // used in x BETWEEN a AND b.
                relationalOperatorsTernaryContainer
                       = new Dictionary<MetaQueryDefinition.RelationalOperatorTernary, string[]>
                           {
                               { MetaQueryDefinition.RelationalOperatorTernary.between, new string[] { "BETWEEN", "AND" } }
                           };

                // IS NULL and IS NOT NULL follow their operand in SQL, whereas NOT precedes it.
                relationalOperatorsUnaryContainer = new Dictionary<MetaQueryDefinition.RelationalOperatorUnary, string>
                {
                    { MetaQueryDefinition.RelationalOperatorUnary.notNull, "IS NOT NULL" },
                    { MetaQueryDefinition.RelationalOperatorUnary.isNull, "IS NULL" },
                    { MetaQueryDefinition.RelationalOperatorUnary.not, "NOT" },
                };

                // len maps to LENGTH, SQLite's string length function, where the SQL Server table
                // uses LEN.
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

                // DISTINCT can come from this modifier or from the selectDistinct statement
                // keyword.
                projectionModifierContainer = new Dictionary<MetaQueryDefinition.ProjectionModifier, string>
                {
                    { MetaQueryDefinition.ProjectionModifier.distinct, "DISTINCT" },
                    { MetaQueryDefinition.ProjectionModifier.top, "TOP" },
                };

                // % stands for any run of characters and _ for exactly one, so a_c matches abc but
                // not abbc.
                valueWildcardContainer = new Dictionary<MetaQueryDefinition.ValueWildcard, string>
                {
                    { MetaQueryDefinition.ValueWildcard.multipleCharacters, "%" },
                    { MetaQueryDefinition.ValueWildcard.oneCharacter, "_" },
                };
            }
        }
    }
}
