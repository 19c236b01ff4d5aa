/*
 * Builds an IDatabaseAdapter for the given connection information, with an IBasicFrame passed
 * alongside.
 */
#region Using Directives

using GARDETOR.Common.Core;
using GARDETOR.Common.Database.ConnectionInformation;

#endregion Using Directives

namespace GARDETOR.Common.Database.Adapter
{
    public interface IDatabaseAdapterFactory
    {
        #region Methods

        IDatabaseAdapter Create(IBasicFrame basicFrame, IConnectionInformation connectionInformation);

        #endregion Methods
    }
}
