/*
 * Builds provider-independent query statements. The Select, Delete and Drop helpers fill in the
 * parts they need and pass null for the rest into the six-part CreateStatement, which wraps them
 * in a new Statement. Raw and combined statements use their own Statement constructors. The three
 * factories given at construction turn column names into a projection and table names or a
 * subquery into a domain. Single-name overloads wrap the name in a one-element array and forward
 * to the array version.
 */
using static GARDETOR.Common.Database.MetaQuery.MetaQueryDefinition;

namespace GARDETOR.Common.Database.MetaQuery
{
    /// <summary>
    /// MetaQuery is provider independent query(we dont needs to write query specific to provider).
    /// </summary>
    internal class StatementFactory : IStatementFactory
    {
        #region Construction

        /// <summary>
        /// Constructor
        /// </summary>
        public StatementFactory(IProjectionFactory projectionFactory, IParticleFactory particleFactory, IDomainFactory domainFactory)
        {
            // The factories are stored as given, without null checks, and are used only by the
            // Select, Delete and Drop helpers.
            this.projectionFactory = projectionFactory;
            this.particleFactory = particleFactory;
            this.domainFactory = domainFactory;
        }

        #endregion //Construction

        #region Methods

        /// <summary>
        /// Raw queries bypass the projection and domain factories entirely.
        /// </summary>
        public IStatement RawQuery(IRawQueryDictonary rawQueryDictonary)
        {
            return new Statement(rawQueryDictonary);
        }

        public IStatement CreateStatement(StatementKeyWord statementType, IProjection projection, IDomain domain, ICondition condition, IAdditional additional, IJoin join)
        {
            return new Statement(statementType, projection, domain, condition, additional, join);
        }

        /// <summary>
        /// Combines two finished statements with the given keyword instead of building from parts.
        /// </summary>
        public IStatement CreateStatement(CombinationalKeyWord combinationType, IStatement statement1, IStatement statement2)
        {
            return new Statement(combinationType, statement1, statement2);
        }

        public IStatement CreateStatement(StatementKeyWord statementType, IJoin join)
        {
            // Gives a statement that carries only a join, with projection, domain, condition and
            // additional part all null.
            return CreateStatement(statementType, null, null, null, null, join);
        }

        public IStatement SelectFrom(string columnName, string domainTableName)
        {
            return SelectFrom(new string[] { columnName }, domainTableName);
        }

        public IStatement SelectFrom(string[] columnNames, string domainTableName)
        {
            // All listed columns go into one particle and one projection; for ["Id","Name"] on "T"
            // the result selects both columns from the single table T, with no condition,
            // additional part or join.
            IProjection projection = projectionFactory.Create(particleFactory.CreateColumn(columnNames));
            IDomain domain = domainFactory.Create(new string[] { domainTableName });

            return CreateStatement(StatementKeyWord.SELECT, projection, domain, null, null, null);
        }

        public IStatement SelectFromOrderBy(string[] columnNames, string domainTableName, IAdditional additional)
        {
            IProjection projection = projectionFactory.Create(particleFactory.CreateColumn(columnNames));
            IDomain domain = domainFactory.Create(new string[] { domainTableName });

            // Same as SelectFrom, except that the caller's additional part is passed through.
            return CreateStatement(StatementKeyWord.SELECT, projection, domain, null, additional, null);
        }

        public IStatement SelectFrom(string[] columnNames, IStatement domainStatement)
        {
            // Selecting from a statement is a SelectFromWhere with no condition, with the domain
            // built from the inner statement.
            return SelectFromWhere(columnNames, domainStatement, null);
        }

        public IStatement SelectFrom(string columnName, IStatement domainStatement)
        {
            return SelectFrom(new string[] { columnName }, domainStatement);
        }

        public IStatement SelectFromWhere(string[] columnNames, string tableName, ICondition condition)
        {
            return SelectFromWhere(columnNames, new string[] { tableName }, condition);
        }

        public IStatement SelectFromWhere(string[] columnNames, string[] tableNames, ICondition condition)
        {
            IProjection projection = projectionFactory.Create(particleFactory.CreateColumn(columnNames));
            // Several table names become one domain covering all of them.
            IDomain domain = domainFactory.Create(tableNames);

            return CreateStatement(StatementKeyWord.SELECT, projection, domain, condition, null, null);
        }

        public IStatement SelectFromWhere(string[] columnNames, IStatement domainStatement, ICondition condition)
        {
            IProjection projection = projectionFactory.Create(particleFactory.CreateColumn(columnNames));
            // The domain is built from the inner statement, with null as the factory's second
            // argument.
            IDomain domain = domainFactory.Create(domainStatement, null);

            return CreateStatement(StatementKeyWord.SELECT, projection, domain, condition, null, null);
        }

        public IStatement SelectFromWhereOrderBy(string[] columnNames, string tableName, ICondition condition, IAdditional additional)
        {
            return SelectFromWhereOrderBy(columnNames, new string[] { tableName }, condition, additional);
        }

        public IStatement SelectFromWhereOrderBy(string[] columnNames, string[] tableNames, ICondition condition, IAdditional additional)
        {
            IProjection projection = projectionFactory.Create(particleFactory.CreateColumn(columnNames));
            IDomain domain = domainFactory.Create(tableNames);

            return CreateStatement(StatementKeyWord.SELECT, projection, domain, condition, additional, null);
        }

        public IStatement SelectDistinctFromWhereOrderBy(string[] columnNames, IStatement domainStatement, ICondition condition, IAdditional additional)
        {
            IProjection projection = projectionFactory.Create(particleFactory.CreateColumn(columnNames));
            IDomain domain = domainFactory.Create(domainStatement, null);

            // This is the only builder that uses SELECT_DISTINCT, and it accepts only a statement
            // as its domain.
            return CreateStatement(StatementKeyWord.SELECT_DISTINCT, projection, domain, condition, additional, null);
        }

        public IStatement DeleteFrom(string tableName)
        {
            // With a null condition the delete statement has no filter on the table's rows.
            return DeleteFromWhere(tableName, null);
        }

        public IStatement DeleteFromWhere(string tableName, ICondition condition)
        {
            // Delete and drop pass the table name straight to the domain factory, not wrapped in
            // an array as the select helpers do.
            IDomain domain = domainFactory.Create(tableName);

            return CreateStatement(StatementKeyWord.DELETE, null, domain, condition, null, null);
        }

        public IStatement DropTable(string tableName)
        {
            IDomain domain = domainFactory.Create(tableName);

            // Dropping a table needs only the domain; projection, condition, additional part and
            // join are null.
            return CreateStatement(StatementKeyWord.DROP_TABLE, null, domain, null, null, null);
        }

        #endregion //Methods
        #region Data members

        private IProjectionFactory projectionFactory;
        private IParticleFactory particleFactory;
        private IDomainFactory domainFactory;

        #endregion //Data members
    }
}
