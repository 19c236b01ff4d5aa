/*
 * Represents a trial check-out that expires at a set time. It is built either from the product's
 * trial time or from a stored key, version and expiry date. TrialType tells the base class which
 * kind this is: TimeLimited suppresses the days-left notice, while FixedDate keeps it.
 */
using System;

using GARDETOR.Common.Core;

namespace GARDETOR.Common.Core.Licensing.IXVIVIO
{
    /// <summary>
    /// LicenceCheckout-Objekt für ein Produkt mit Trialingtimer.
    /// </summary>
    class LicenceCheckoutTrialGI : ALicenceCheckout, ILicenceCheckoutTrial
    {
        /// <summary>
        /// The key is the short name plus a fixed DEMO suffix and the version is 0.0. The expiry is
        /// now plus ProductTrialTime seconds, so 1200 gives twenty minutes, and 0 lets the expiry
        /// timer fire almost at once.
        /// </summary>
        public LicenceCheckoutTrialGI(IBasicFrame bf, IProductInfo productInfo)
            : base(bf, productInfo, ProductKeyFactory.Create(productInfo.ProductNameShort + "-0000-0000-0000-DEMO"), new Version("0.0"), LicenceType.Trial, DateTime.Now + new TimeSpan(0, 0, productInfo.ProductTrialTime), null)
        {
            // TrialType has to be set before Initialize, because the days-left timer setup reads
            // it.
            this.TrialType = LicenceCheckoutTrialType.TimeLimited;
            this.Initialize();
        }

        // Constructor from registry.

        public LicenceCheckoutTrialGI(IBasicFrame basicFrame, IProductInfo productInfo, IProductKey productKey, Version productVersion, DateTime expirationDate)
            : base(basicFrame, productInfo, productKey, productVersion, LicenceType.Trial, expirationDate, null)
        {
            this.TrialType = LicenceCheckoutTrialType.FixedDate;
            this.Initialize();
        }

        #region ILicenceCheckoutTrial

        public LicenceCheckoutTrialType TrialType { get; private set; }

        #endregion
    }
}
