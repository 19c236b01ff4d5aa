/*
 * Represents a trial FlexNet checkout that LicenceServerFN creates for the "_Trial" feature after
 * the full check-out fails. The class only fixes the licence type, so a revocation releases it as
 * expired.
 */
using System;
using Core = GARDETOR.Common.Core;
using Flex = GARDETOR.Common.Core.Licensing.FlexNet;

namespace GARDETOR.Common.Core.Licensing.FlexNet
{
    internal class LicenceCheckoutTrialFN : Flex.ALicenceCheckoutFN
    {
        #region Constructors

        public LicenceCheckoutTrialFN(GARDETOR.Common.Core.IBasicFrame bf, string featureName, Core.Licensing.IProductInfo productInfo, Core.Licensing.IProductKey productKey, System.Version productVersion, DateTime expirationDate, Flex.FlexNetAPI flexNetAPI)
            : base(bf, featureName, productInfo, productKey, productVersion, Core.Licensing.LicenceType.Trial, expirationDate, flexNetAPI)
        {
        }

        #endregion
    }
}
