/*
 * Builds the user-facing text for a failed licence check-out from a reason code and keeps the
 * product, version and reason that caused it. The two shorter constructors chain into the full one
 * with error code 1001, and the full one hands the code and message to ALicensingException.
 * Message ignores the stored message except for undefined or unknown reasons. In that case
 * base.Message is added as a third format argument.
 */
using System;

namespace GARDETOR.Common.Core.Licensing
{
    /// <summary>
    /// Allgemeine Exception bei Fehlschlag des Auscheckens einer Lizenz.
    /// </summary>
    public abstract class ALicenceCheckOutException : ALicensingException, ILicenceCheckOutException
    {
        /// <summary>
        /// Product, version and reason are only stored and exposed here. Message reads nothing but
        /// the reason.
        /// </summary>
        IProductInfo _productInfo;
        Version _productVersion;
        LicenceCheckOutExceptionReason _reason;

        /// <summary>
        /// Without a message the chain passes "", so in the undefined case an empty string fills
        /// the third format argument.
        /// </summary>
        public ALicenceCheckOutException(IProductInfo productInfo, Version productVersion, LicenceCheckOutExceptionReason reason):
            this(productInfo, productVersion, reason, 1001, "")
        { }

        public ALicenceCheckOutException(IProductInfo productInfo, Version productVersion, LicenceCheckOutExceptionReason reason, string message):
            this(productInfo, productVersion, reason, 1001, message)
        { }

        /// <summary>
        /// The error code and message go to ALicensingException, which keeps the code in ErrorCode
        /// and passes the message on to Exception.
        /// </summary>
        public ALicenceCheckOutException(IProductInfo productInfo, Version productVersion, LicenceCheckOutExceptionReason reason, int errorCode, string message)
            : base(errorCode, message)
        {
            this._productInfo = productInfo;
            this._productVersion = productVersion;
            this._reason = reason;
        }

        public override string Message
        {
            get
            {
                string message = "";
                // Each case builds its text fresh from the resources on every read of Message.
                // Nothing is cached.
                switch (this.Reason)
                {
                    case LicenceCheckOutExceptionReason.NoLicenceAvailable: message = Resources.Exceptions.LicenceCheckOutExceptionNoLicenceAvailable; break;
                    // For an expired licence, the no-licence text and the expired text from the
                    // revocation resources are joined with two newlines, which leaves a blank line
                    // between them.
                    case LicenceCheckOutExceptionReason.LicenceExpired: message = Resources.Exceptions.LicenceCheckOutExceptionNoLicenceAvailable + Environment.NewLine + Environment.NewLine + Resources.Exceptions.LicenceRevokedExceptionExpired; break;
                    // This case and the four after it use a reason-specific resource as the format
                    // string. The generic no-licence text is argument {0} and Environment.NewLine
                    // is argument {1}.
                    case LicenceCheckOutExceptionReason.AllConcurrentLicencesInUse: message = string.Format(Resources.Exceptions.LicenceCheckOutExceptionAllConcurrentLicencesInUse, Resources.Exceptions.LicenceCheckOutExceptionNoLicenceAvailable, Environment.NewLine); break;
                    case LicenceCheckOutExceptionReason.NoConnectionToLicenceServer: message = string.Format(Resources.Exceptions.LicenceCheckOutExceptionNoConnectionToLicenceServer, Resources.Exceptions.LicenceCheckOutExceptionNoLicenceAvailable, Environment.NewLine); break;
                    case LicenceCheckOutExceptionReason.LicenceServerVendorDaemonIsDown: message = string.Format(Resources.Exceptions.LicenceCheckOutExceptionLicenceServerVendorDaemonIsDown, Resources.Exceptions.LicenceCheckOutExceptionNoLicenceAvailable, Environment.NewLine); break;
                    case LicenceCheckOutExceptionReason.NoConcurrentLicenceAvailableOnServer: message = string.Format(Resources.Exceptions.LicenceCheckOutExceptionNoConcurrentLicenceAvailableOnServer, Resources.Exceptions.LicenceCheckOutExceptionNoLicenceAvailable, Environment.NewLine); break;
                    case LicenceCheckOutExceptionReason.NoLicenceAvailableAsOnlyOneRemoteCheckOutAllowed: message = string.Format(Resources.Exceptions.LicenceCheckOutExceptionOnlyOneRemoteCheckOutAllowed, Resources.Exceptions.LicenceCheckOutExceptionNoLicenceAvailable, Environment.NewLine); break;
                    // The undefined case and any enum value not listed above fall through to the
                    // default. This is the only branch that puts the constructor's message into
                    // the text.
                    case LicenceCheckOutExceptionReason.undefined:
                    default: message = string.Format(Resources.Exceptions.LicenceCheckOutExceptionUndefinedError, Resources.Exceptions.LicenceCheckOutExceptionNoLicenceAvailable, Environment.NewLine, base.Message); break;
                }
                return message;
            }
        }
        public IProductInfo ProductInfo { get { return this._productInfo; } }
        public Version ProductVersion { get { return this._productVersion; } }
        public LicenceCheckOutExceptionReason Reason { get { return this._reason; } }
    }
}
