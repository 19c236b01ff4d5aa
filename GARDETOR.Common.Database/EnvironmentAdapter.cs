/*
 * Holds the database adapter factory for the global environment. A default DatabaseAdapterFactory
 * is created on first read unless one was set beforehand.
 */
using GARDETOR.Common.Database.Adapter;

namespace GARDETOR.Common.Database
{
    internal class EnvironmentAdapter : IEnvironmentAdapter
    {
        #region Private Fields

        private IDatabaseAdapterFactory _databaseAdapterFactory;

        #endregion Private Fields

        #region Public Properties

        public IDatabaseAdapterFactory DatabaseAdapterFactory
        {
            get
            {
                if (_databaseAdapterFactory == null)
                {
                    _databaseAdapterFactory = new DatabaseAdapterFactory();
                }

                return _databaseAdapterFactory;
            }

            // Setting null makes the next read create a fresh default factory.
            set
            {
                _databaseAdapterFactory = value;
            }
        }

        #endregion Public Properties
    }
}
