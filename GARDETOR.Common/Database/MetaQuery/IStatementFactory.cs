using static GARDETOR.Common.Database.MetaQuery.MetaQueryDefinition;

namespace GARDETOR.Common.Database.MetaQuery
{
    /// <summary>
    /// Interface representing an <see cref="IStatementFactory"/>. Factories of this type produces instances of <see cref="IStatement"/>.
    /// </summary>
    public interface IStatementFactory
    {
        #region Methods

        /// <summary>
        /// Creates a statement from the specified raw query dictionary.
        /// </summary>
        IStatement RawQuery(IRawQueryDictonary rawQueryDictonary);

        /// <summary>
        /// Creates a statement from the specified statement type, projection, domain, condition, additional part and join.
        /// </summary>
        IStatement CreateStatement(StatementKeyWord statementType, IProjection projection, IDomain domain, ICondition condition, IAdditional additional, IJoin join);

        /// <summary>
        /// Creates a statement combining two statements.
        /// </summary>
        IStatement CreateStatement(CombinationalKeyWord combinationType, IStatement statement1, IStatement statement2);

        /// <summary>
        /// Creates a statement from the specified statement type and join.
        /// </summary>
        IStatement CreateStatement(StatementKeyWord statementType, IJoin join);

        /// <summary>
        /// Creates a statement selecting a column from a table.
        /// </summary>
        IStatement SelectFrom(string columnName, string domainTableName);

        /// <summary>
        /// Creates a statement selecting columns from a table.
        /// </summary>
        IStatement SelectFrom(string[] columnNames, string domainTableName);

        /// <summary>
        /// Creates a statement selecting columns from a table with an ordering.
        /// </summary>
        IStatement SelectFromOrderBy(string[] columnNames, string domainTableName, IAdditional additional);

        /// <summary>
        /// Creates a statement selecting columns from a domain statement.
        /// </summary>
        IStatement SelectFrom(string[] columnNames, IStatement domainStatement);

        /// <summary>
        /// Creates a statement selecting a column from a domain statement.
        /// </summary>
        IStatement SelectFrom(string columnName, IStatement domainStatement);

        /// <summary>
        /// Creates a statement selecting columns from a table with a condition.
        /// </summary>
        IStatement SelectFromWhere(string[] columnNames, string tableName, ICondition condition);

        /// <summary>
        /// Creates a statement selecting columns from tables with a condition.
        /// </summary>
        IStatement SelectFromWhere(string[] columnNames, string[] tableNames, ICondition condition);

        /// <summary>
        /// Creates a statement selecting columns from a domain statement with a condition.
        /// </summary>
        IStatement SelectFromWhere(string[] columnNames, IStatement domainStatement, ICondition condition);

        /// <summary>
        /// Creates a statement selecting columns from a table with a condition and an ordering.
        /// </summary>
        IStatement SelectFromWhereOrderBy(string[] columnNames, string tableName, ICondition condition, IAdditional additional);

        /// <summary>
        /// Creates a statement selecting columns from tables with a condition and an ordering.
        /// </summary>
        IStatement SelectFromWhereOrderBy(string[] columnNames, string[] tableNames, ICondition condition, IAdditional additional);

        /// <summary>
        /// Creates a statement selecting distinct columns from a domain statement with a condition and an ordering.
        /// </summary>
        IStatement SelectDistinctFromWhereOrderBy(string[] columnNames, IStatement domainStatement, ICondition condition, IAdditional additional);

        /// <summary>
        /// Creates a statement deleting all rows of a table.
        /// </summary>
        IStatement DeleteFrom(string tableName);

        /// <summary>
        /// Creates a statement deleting the rows of a table that meet a condition.
        /// </summary>
        IStatement DeleteFromWhere(string tableName, ICondition condition);

        /// <summary>
        /// Creates a statement dropping a table.
        /// </summary>
        IStatement DropTable(string tableName);

        #endregion Methods
    }
}
