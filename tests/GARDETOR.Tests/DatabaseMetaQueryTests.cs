/*
 * Builds statements and conditions through the factories of Global.Database.MetaQuery, then checks
 * the resulting object tree. That tree holds the projection columns, the table domain, the
 * condition arguments and the operators. The tests also cover how conditions treat a null value
 * and value lists, the statement type of raw queries, and several enum names sharing one value.
 */
using System.Linq;
using GARDETOR.Common.Core.Licensing;
using GARDETOR.Common.Database.Data;
using GARDETOR.Common.Database.MetaQuery;
using Xunit;
using static GARDETOR.Common.Database.MetaQuery.MetaQueryDefinition;

namespace GARDETOR.Tests
{
    /// <summary>
    /// Job: a meta query is built as an object tree and rendered as SQL text per dialect.
    /// </summary>
    public class DatabaseMetaQueryTests
    {
        [Fact]
        public void SelectFromWhereIsBuiltAndItsSqlTextStopsAtTheGate()
        {
            DatabaseEnvironment.Ensure();
            var metaQuery = GARDETOR.Global.Database.MetaQuery;

            // For Age > 30, the column name becomes a column particle in Argument1, and 30 becomes
            // a value particle in Argument2.
            ICondition condition = metaQuery.ConditionFactory.Create("Age", RelationalOperatorBinary.GREATER_THAN, 30);
            IStatement statement = metaQuery.StatementFactory.SelectFromWhere(new[] { "Name", "Age" }, "Person", condition);

            Assert.Equal(StatementKeyWord.SELECT, statement.StatementType);
            Assert.Equal(new[] { "Name", "Age" }, statement.Projection.Elements.Cast<IParticleColumn>().Select(c => c.ColumnName));
            Assert.Equal("Person", ((IParticleTableName)statement.Domain.Domains.Single()).TableName);
            Assert.Same(condition, statement.Condition);
            Assert.Equal("Age", ((IParticleColumn)condition.Argument1).ColumnName);
            Assert.Equal(RelationalOperatorBinary.GREATER_THAN, condition.BinaryRelationalOperator);
            // A single value gives a ValueParts sequence holding just that value, { 30 }.
            Assert.Equal(new object[] { 30 }, ((IParticleValue)condition.Argument2).ValueParts.Cast<object>());

            // The query factories of every dialect refuse in these unsigned builds.
            Assert.Throws<AuthorizationException>(() => metaQuery.MetaQueryToString(statement, WorkspaceTypeDatabase.SQLite));
        }

        [Fact]
        public void ConditionOnNullBecomesIsNull()
        {
            DatabaseEnvironment.Ensure();
            // EQUAL against null is turned into the unary IS_NULL, and the binary operator is set
            // to NONE.
            ICondition condition = GARDETOR.Global.Database.MetaQuery.ConditionFactory.Create("Name", RelationalOperatorBinary.EQUAL, (object)null);

            Assert.Equal(RelationalOperatorUnary.IS_NULL, condition.UnaryRelationalOperator);
            Assert.Equal(RelationalOperatorBinary.NONE, condition.BinaryRelationalOperator);
        }

        [Fact]
        public void ConditionOnAListStartingWithNullTakesAValueList()
        {
            DatabaseEnvironment.Ensure();
            // The list's element type comes from a non-null entry. With null first and "Anna"
            // second, Type is string.
            ICondition condition = GARDETOR.Global.Database.MetaQuery.ConditionFactory.Create("Name", RelationalOperatorBinary.IN, new object[] { null, "Anna" });

            Assert.Equal(typeof(string), ((IParticleValueList)condition.Argument2).Type);
        }

        [Fact]
        public void RawStatementHasTheTypeTheConverterTests()
        {
            DatabaseEnvironment.Ensure();
            var rawQueries = new RawQueryDictonary();
            // Raw text is stored per dialect, and only SQLite gets an entry here.
            rawQueries[WorkspaceTypeDatabase.SQLite] = "SELECT 1";

            IStatement statement = GARDETOR.Global.Database.MetaQuery.StatementFactory.RawQuery(rawQueries);

            // Statement sets StatementKeyWord.Statement, AQueryFactory tests StatementKeyWord.Raw.
            Assert.Equal(StatementKeyWord.Raw, statement.StatementType);
            // The text comes back unchanged under the same dialect key.
            Assert.Equal("SELECT 1", statement.RawQueryDictonary[WorkspaceTypeDatabase.SQLite]);
        }

        [Fact]
        public void EverySpellingOfAKeyWordHasOneValue()
        {
            // The dialect tables and the query factory name the same key word differently.
            Assert.Equal(StatementKeyWord.SELECT, StatementKeyWord.Select);
            Assert.Equal(StatementKeyWord.SELECT, StatementKeyWord.select);
            Assert.Equal(StatementKeyWord.ORDER_BY, StatementKeyWord.orderBy);
            // Casting -1 yields NONE, so NONE has the underlying value -1.
            Assert.Equal(StatementKeyWord.NONE, (StatementKeyWord)(-1));
            // Unlike the pairs around it, these two names are distinct values.
            Assert.NotEqual(StatementKeyWord.Insert, StatementKeyWord.InsertInto);
            Assert.Equal(FunctionZeroParameter.UPPER_CASE, FunctionZeroParameter.TO_UPPER);
            Assert.Equal(FunctionZeroParameter.UPPER_CASE, FunctionZeroParameter.upper);
            Assert.Equal(RelationalOperatorBinary.GREATER_THAN_OR_EQUAL, RelationalOperatorBinary.GEQUAL);
            Assert.Equal(RelationalOperatorBinary.GREATER_THAN_OR_EQUAL, RelationalOperatorBinary.gte);
            Assert.Equal(JoinKeyWord.LEFT_OUTER_JOIN, JoinKeyWord.LeftOuterJoin);
            Assert.Equal(ValueWildcard.MultipleCharacters, ValueWildcard.ARBITRARY_STRING);
        }
    }
}
