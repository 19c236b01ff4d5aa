using System;

namespace GARDETOR.Common.Core.Licensing {
    /// <summary>
    /// Common data of a licence and of a checkout.
    /// </summary>
    public interface ILicenceInfo {        
        IProductInfo ProductInfo { get; }        
        IProductKey ProductKey { get; }        
        /// The release version of the actual product. This property is used for version comparisons e.g. to determine equal versions, a newer one, ...
        Version ProductVersion { get; }        
        LicenceType LicenceType { get; } 
		/// <summary>
		/// The date when the licence expires.
		/// </summary>
		DateTime ExpirationDate { get; }
        /// <summary>
        /// Licence text for third-party parts.
        /// </summary>
        string ThirdPartyLicenceInformation { get; }
	}
}
