/*
 * Manages one FlexNet-backed product licence per instance. Each instance keeps one feature name
 * and the shared FlexNetAPI wrapper, and subscribes to the wrapper's revocation event in its
 * constructor. When a revocation names its own feature, it releases itself with a reason that
 * depends on its licence type. Releasing always checks the feature back in at FlexNet first, and
 * the base release runs even if that check-in throws. The trial type is reported as a fixed date
 * for every subclass.
 */
using System;
using Core = GARDETOR.Common.Core;
using Flex = GARDETOR.Common.Core.Licensing.FlexNet;

namespace GARDETOR.Common.Core.Licensing.FlexNet
{
    [Serializable()]
    internal abstract class ALicenceCheckoutFN : Core.Licensing.ALicenceCheckout, Core.Licensing.ILicenceCheckoutTrial
    {
        #region Properties

        /// <summary>
        /// The wrapper is excluded from serialization, so after deserialization this field holds
        /// null.
        /// </summary>
        [NonSerialized()]
        private Flex.FlexNetAPI _flexNetAPI;

        private string _featureName;

        #endregion

        #region ILicenceCheckoutTrial Members

        /// <summary>
        /// Returns FixedDate for single-use, concurrent and trial checkouts alike, because no
        /// subclass overrides it.
        /// </summary>
        public Core.Licensing.LicenceCheckoutTrialType TrialType
        {
            get { return Core.Licensing.LicenceCheckoutTrialType.FixedDate; }
        }

        #endregion

        #region Constructors

        public ALicenceCheckoutFN(GARDETOR.Common.Core.IBasicFrame bf, string featureName, Core.Licensing.IProductInfo productInfo, Core.Licensing.IProductKey productKey, System.Version productVersion, Core.Licensing.LicenceType licenceType, DateTime expirationDate, Flex.FlexNetAPI flexNetAPI)
            : base (bf, productInfo, productKey, productVersion, licenceType, expirationDate, null)
        {
            this._flexNetAPI = flexNetAPI;
            this._featureName = featureName;
            // The wrapper's event now holds a delegate that references this checkout. Every
            // checkout sharing the same FlexNetAPI receives every revocation and filters by name
            // below.
            this._flexNetAPI.OnLicenceRevoked += new Core.Licensing.FlexNet.LicenceRevoked(FlexNetAPI_OnLicenceRevoked);
        }

        #endregion

        #region Implementation

        void FlexNetAPI_OnLicenceRevoked(string featureName)
        {
            // Behandle die Lizenzrücknahme nur dann, wenn es das eigene Feature betrifft
            if (featureName.Equals(this._featureName, StringComparison.CurrentCultureIgnoreCase))
            {
                // ConcurrentUse maps to a lost server connection, SingleUse and Trial map to
                // expiry, and any other licence type is ignored without releasing anything.
                switch(this.LicenceType)
                {
                    case Core.Licensing.LicenceType.ConcurrentUse:
                        this.ReleaseLicence(Core.Licensing.LicenceRevocationReason.LostConnectionToLicenceServer);
                        break;
                    case Core.Licensing.LicenceType.SingleUse:
                    case Core.Licensing.LicenceType.Trial:
                        this.ReleaseLicence(Core.Licensing.LicenceRevocationReason.Expired);
                        break;
                }
            }
        }

        /// <summary>
        /// Checkt die Lizenz bei FlexNet wieder ein und gibt sie anschließend frei.
        /// </summary>
        protected override void ReleaseLicence(Core.Licensing.LicenceRevocationReason reason)
        {
            // The finally block runs base.ReleaseLicence even when CheckIn throws
            // LicensingExceptionFN. The exception then still propagates to the caller.
            try
            {
                // Die Lizenz zurückgeben, falls noch aktiv
                this._flexNetAPI.CheckIn(this._featureName);
            }
            finally
            {
                // Den Rest der Shutdown-Operation aufrufen
                base.ReleaseLicence(reason);
            }
        }

        #endregion
    }
}
