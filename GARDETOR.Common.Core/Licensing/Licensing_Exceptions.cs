/*
 * Defines the FlexNet exception types. LicensingExceptionFN carries the code of a failed wrapper
 * or native call, and LicenceCheckOutExceptionFN reports a failed product check-out with its
 * product, version and mapped reason.
 */
using System;
using System.Runtime.Serialization;
using Core = GARDETOR.Common.Core;
using Flex = GARDETOR.Common.Core.Licensing.FlexNet;

namespace GARDETOR.Common.Core.Licensing
{
    [DataContract()]
    internal class LicensingExceptionFN : Core.Licensing.ALicensingException, Core.Licensing.ILicensingExceptionFN
    {
        #region Constructors

        public LicensingExceptionFN(int errorCode)
            : base(errorCode)
        {
        }

        /// <summary>
        /// FlexNetAPI.CheckOut uses this overload for JobHandleNull and PointerNull, passing the
        /// same text it wrote to the debug log.
        /// </summary>
        public LicensingExceptionFN(int errorCode, string message)
            : base(errorCode, message)
        {
        }

        #endregion
    }

    [DataContract()]
    internal class LicenceCheckOutExceptionFN : Core.Licensing.ALicenceCheckOutException, Core.Licensing.ILicenceCheckOutExceptionFN
    {
        #region Constructors

        public LicenceCheckOutExceptionFN(Core.Licensing.IProductInfo productInfo, System.Version productVersion, Core.Licensing.LicenceCheckOutExceptionReason reason)
            : base(productInfo, productVersion, reason)
        {
        }

        /// <summary>
        /// LicenceServerFN passes the last FlexNet error string as the message. The same Message
        /// also forms part of the trial-instead-of-concurrent warning.
        /// </summary>
        public LicenceCheckOutExceptionFN(Core.Licensing.IProductInfo productInfo, System.Version productVersion, Core.Licensing.LicenceCheckOutExceptionReason reason, int errorCode, string message)
            : base(productInfo, productVersion, reason, message)
        {
        }

        #endregion
    }
}
