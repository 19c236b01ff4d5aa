/*
 * Represents a single-use check-out with no expiry. DateTime.MinValue as the expiration date means
 * the base Initialize starts no expiry timer and no days-left notice.
 */
using System;

using GARDETOR.Common.Core;

namespace GARDETOR.Common.Core.Licensing.IXVIVIO
{
    /// <summary>
    /// LicenceCheckout-Objekt für ein Produkt.
    /// </summary>
    class LicenceCheckoutSingleUseGI : ALicenceCheckout
    {
        public LicenceCheckoutSingleUseGI(IBasicFrame bf, IProductInfo productInfo, IProductKey productKey, Version productVersion)
            : base(bf, productInfo, productKey, productVersion, LicenceType.SingleUse, DateTime.MinValue, null)
        {
            this.Initialize();
        }
    }
}
