/*
 * Reason handed to LicenceRevoked handlers; Ok is 0, so it is the default.
 */
namespace GARDETOR.Common.Core.Licensing
{
    public enum LicenceRevocationReason
    {
        Ok,
        Expired,
        LostConnectionToLicenceServer,
    }
}
