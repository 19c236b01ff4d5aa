/*
 * Holds the connection information factory for the global environment. A default
 * ConnectionInformationFactory is created on first read unless another factory was assigned
 * before.
 */
using GARDETOR.Common.Database.ConnectionInformation;

namespace GARDETOR.Common.Database
{
    internal class EnvironmentConnectionInformation : IEnvironmentConnectionInformation
    {
        #region Private Fields

        private IConnectionInformationFactory _connectionInformationFactory;

        #endregion Private Fields

        #region Public Properties

        public IConnectionInformationFactory ConnectionInformationFactory
        {
            get
            {
                if (_connectionInformationFactory == null)
                {
                    _connectionInformationFactory = new ConnectionInformationFactory();
                }

                return _connectionInformationFactory;
            }

            // Assigning null makes the next read build a new default factory.
            set
            {
                _connectionInformationFactory = value;
            }
        }

        #endregion Public Properties
    }
}
