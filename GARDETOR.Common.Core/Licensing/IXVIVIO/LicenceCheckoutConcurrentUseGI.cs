/*
 * Represents a concurrent-use check-out with no expiry. Passing DateTime.MinValue as the
 * expiration date makes the base Initialize start neither the expiry timer nor the days-left
 * notice.
 */
using System;

using GARDETOR.Common.Core;

namespace GARDETOR.Common.Core.Licensing.IXVIVIO
{
    /// <summary>
    /// LicenceCheckout-Objekt für viele Konkurrente in der GARDETOR.
    /// </summary>
    class LicenceCheckoutConcurrentUseGI : ALicenceCheckout
    {
        public LicenceCheckoutConcurrentUseGI(IBasicFrame bf, IProductInfo productInfo, IProductKey productKey, Version productVersion)
            : base(bf, productInfo, productKey, productVersion, LicenceType.ConcurrentUse, DateTime.MinValue, null)
        {
            // The base constructor does not call Initialize, so this call runs it once the fields
            // are set.
            this.Initialize();
        }
    }
}
