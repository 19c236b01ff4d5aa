/*
 * Represents a concrete check-out failure. Its constructors forward unchanged to
 * ALicenceCheckOutException, so an omitted error code becomes 1001 and the Message text is still
 * built from the reason.
 */
using System;

namespace GARDETOR.Common.Core.Licensing
{
    public class LicenceCheckOutException : ALicenceCheckOutException
    {
        public LicenceCheckOutException(IProductInfo productInfo, Version productVersion, LicenceCheckOutExceptionReason reason) :
            base(productInfo, productVersion, reason) { }
        
        public LicenceCheckOutException(IProductInfo productInfo, Version productVersion, LicenceCheckOutExceptionReason reason, string message) :
            base(productInfo, productVersion, reason, message) { }
        
        public LicenceCheckOutException(IProductInfo productInfo, Version productVersion, LicenceCheckOutExceptionReason reason, int errorCode, string message) :
            base(productInfo, productVersion, reason, errorCode, message) { }
    }
}
