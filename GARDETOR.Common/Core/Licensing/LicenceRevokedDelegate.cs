/*
 * Callback signature that receives the revoked checkout and its LicenceRevocationReason.
 */
namespace GARDETOR.Common.Core.Licensing
{
    public delegate void LicenceRevoked(ILicenceCheckout licenceCheckout, LicenceRevocationReason reason);
}
