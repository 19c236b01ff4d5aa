/*
 * Licensing exception carrying the revoked checkout and the revocation reason.
 */
namespace GARDETOR.Common.Core.Licensing {
    public interface ILicenceRevokedException : ILicensingException {        
        ILicenceCheckout LicenceCheckout { get; }
        LicenceRevocationReason Reason { get; }
    }
}
