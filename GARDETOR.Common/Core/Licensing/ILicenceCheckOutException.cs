/*
 * Licensing exception for a failed checkout, naming the product, its version and a reason.
 */
using System;

namespace GARDETOR.Common.Core.Licensing {
	public interface ILicenceCheckOutException : ILicensingException {
		IProductInfo ProductInfo { get; }
		Version ProductVersion { get; }
		LicenceCheckOutExceptionReason Reason { get; }
	}
}
