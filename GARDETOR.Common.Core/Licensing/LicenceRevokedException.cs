/*
 * Signals that a checked-out licence became invalid while in use. It always has error code 1000,
 * and the message is chosen from the revocation reason and, on expiry, the licence type.
 */
using System;

namespace GARDETOR.Common.Core.Licensing
{
    /// <summary>
    /// Exception, wenn während ausgecheckter Lizenz die Lizenz ungültig wird.
    /// </summary>
    public class LicenceRevokedException : ALicensingException, ILicenceRevokedException
    {
        ILicenceCheckout _licenceCheckout = null;
        LicenceRevocationReason _reason;
        /// <summary>
        /// PurchaseURL starts as "" but is overwritten by whatever the constructor receives.
        /// </summary>
        string _purchaseURL = "";

        /// <summary>
        /// The code-only base constructor leaves the stored message empty, so only the Message
        /// override supplies text.
        /// </summary>
        public LicenceRevokedException(ILicenceCheckout licenceCheckout, LicenceRevocationReason reason, string purchaseURL):
            base(1000)
        {
            this._licenceCheckout = licenceCheckout;
            this._reason = reason;
            this._purchaseURL = purchaseURL;
        }

        /// <summary>
        /// URL zum Kauf des entsprechenden Produkts.
        /// </summary>
        public String PurchaseURL { get { return this._purchaseURL; } }

        public override string Message
        {
            get
            {
                string message = "";
                switch (this.Reason)
                {
                    case LicenceRevocationReason.Expired:
                        // An expired trial gets the trial text with a newline as {0} and the
                        // purchase URL as {1}. Every other licence type gets the plain expired
                        // text.
                        if (LicenceCheckout.LicenceType == LicenceType.Trial)
                        {
                            message = string.Format(Resources.Exceptions.LicenceRevokedExceptionTrial, Environment.NewLine, PurchaseURL);
                        }
                        else
                        {
                            message = Resources.Exceptions.LicenceRevokedExceptionExpired;
                        }
                        break;
                    case LicenceRevocationReason.LostConnectionToLicenceServer:
                        // A lost server connection uses its own resource with a newline as the
                        // only format argument.
                        message = string.Format(Resources.Exceptions.LicenceRevokedExceptionConnectionLost, Environment.NewLine);
                        break;
                    // Reading Message throws for Ok and unknown reasons, so this exception must
                    // only be built with Expired or LostConnectionToLicenceServer.
                    case LicenceRevocationReason.Ok:
                    default:
                        throw new NotSupportedException(string.Format("Programmatischer Fehler: RevokedException fehlerhaft. Die Reason '{0}' sollte keine Exception provozieren, oder?.", this.Reason));
                }
                return message;
            }
        }
        public ILicenceCheckout LicenceCheckout { get { return this._licenceCheckout; } }
        public LicenceRevocationReason Reason { get { return _reason; } }
    }
}
