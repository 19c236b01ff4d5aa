/*
 * Holds a settable factory for building connection information objects.
 */
using GARDETOR.Common.Database.ConnectionInformation;

namespace GARDETOR.Common.Database
{
    public interface IEnvironmentConnectionInformation
    {
        IConnectionInformationFactory ConnectionInformationFactory { get; set; }
    }
}
