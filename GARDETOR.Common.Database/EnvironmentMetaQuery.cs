using GARDETOR.Common.Database.Data;
using GARDETOR.Common.Database.MetaQuery;
using GARDETOR.Common.Database.Query;
using System.Collections.Generic;

namespace GARDETOR.Common.Database
{
    /// <summary>
    /// Holds the query-building factories and turns a meta query into query text for a given
    /// database type.
    /// </summary>
    public class EnvironmentMetaQuery : IEnvironmentMetaQuery
    {
        #region Private Members
        private IStatementFactory statementFactory;
        private IParticleFactory particleFactory;
        private IProjectionFactory projectionFactory;
        private IDomainFactory domainFactory;
        private IFunctionFactory functionFactory;
        private IConditionFactory conditionFactory;
        private IAdditionalFactory additionalFactory;
        private IOrderByFactory orderByFactory;
        private IJoinFactory joinFactory;
        private Dictionary<WorkspaceTypeDatabase, IQueryFactory> _queryFactories = new Dictionary<WorkspaceTypeDatabase, IQueryFactory>();
        #endregion

        #region ctor

        /// <summary>
        /// Standard ctor
        /// </summary>
        public EnvironmentMetaQuery()
        {
            // The particle factory is created first because every other factory except the join
            // factory takes it in its constructor.
            particleFactory = new ParticleFactory();
            projectionFactory = new ProjectionFactory(particleFactory);
            domainFactory = new DomainFactory(particleFactory);
            // The statement factory depends on the projection and domain factories, so those must
            // already exist at this point.
            statementFactory = new StatementFactory(projectionFactory, particleFactory, domainFactory);
            functionFactory = new FunctionFactory(particleFactory);
            // The condition factory needs the function factory, so it is created after it.
            conditionFactory = new ConditionFactory(particleFactory, functionFactory);
            additionalFactory = new AdditionalFactory(particleFactory);
            orderByFactory = new OrderByFactory(particleFactory);
            joinFactory = new JoinFactory();
        }
        #endregion


        #region Public Properties

        /// <summary>
        /// Gets or sets the StatementFactory object.
        /// </summary>
        public IStatementFactory StatementFactory
        {
            get { return statementFactory; }
            set { statementFactory = value; }
        }

        /// <summary>
        /// Gets or sets the ProjectionFactory object.
        /// </summary>
        public IProjectionFactory ProjectionFactory
        {
            get { return projectionFactory; }
            set { projectionFactory = value; }
        }

        /// <summary>
        /// Gets or sets the FunctionFactory object.
        /// </summary>
        public IFunctionFactory FunctionFactory
        {
            get { return functionFactory; }
            set { functionFactory = value; }
        }

        /// <summary>
        /// Gets or sets the ConditionFactory object.
        /// </summary>
        public IConditionFactory ConditionFactory
        {
            get { return conditionFactory; }
            set { conditionFactory = value; }
        }

        /// <summary>
        /// Gets or sets the OrderByFactory object.
        /// </summary>
        public IOrderByFactory OrderByFactory
        {
            get { return orderByFactory; }
            set { orderByFactory = value; }
        }

        /// <summary>
        /// Gets or sets the AdditionalFactory object.
        /// </summary>
        public IAdditionalFactory AdditionalFactory
        {
            get { return additionalFactory; }
            set { additionalFactory = value; }
        }

        /// <summary>
        /// Gets or sets the JoinFactory object.
        /// </summary>
        public IJoinFactory JoinFactory
        {
            get { return joinFactory; }
            set { joinFactory = value; }
        }

        /// <summary>
        /// Gets or sets the DomainFactory object.
        /// </summary>
        public IDomainFactory DomainFactory
        {
            get { return domainFactory; }
            set { domainFactory = value; }
        }

        /// <summary>
        /// Gets or sets the ParticleFactory object.
        /// </summary>
        public IParticleFactory ParticleFactory
        {
            get { return particleFactory; }
            set { particleFactory = value; }
        }
        #endregion

        /// <summary>
        /// Query factories are created lazily, one per database type, and cached for every later
        /// call with the same type.
        /// </summary>
        public string MetaQueryToString(IMetaQuery metaQuery, WorkspaceTypeDatabase databaseType)
        {
            //// Key missing.
            if (!_queryFactories.ContainsKey(databaseType))
            {
                // This check-then-add on a plain dictionary is not synchronized, so concurrent
                // first calls for one type can race.
                _queryFactories.Add(databaseType, QueryFactoryFactory.Create(databaseType));
            }

            //// Create and return the query.
            return _queryFactories[databaseType].Create(metaQuery);
        }
    }
}
