/*
 * A checked-out licence that can be released, reports revocation by flag and event, and raises an
 * event to show the expiration date.
 */
namespace GARDETOR.Common.Core.Licensing {
    public interface ILicenceCheckout : ILicenceInfo {        
        bool LicenceRevoked { get; }
        void ReleaseLicence();
        event LicenceRevoked OnLicenceRevoked;
        event ShowLicenceExpirationDate OnShowLicenceExpirationDate;
    }
}
