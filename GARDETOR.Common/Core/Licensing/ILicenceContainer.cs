/*
 * Device-bound set of licences, looked up by product ID, with add, remove and replace operations
 * and a way to merge in another container.
 */
using System;
using System.Collections.Generic;

namespace GARDETOR.Common.Core.Licensing {
	public interface ILicenceContainer {
	    bool ContainsLicence(ProductID productID);
        string DeviceID { get; }
        string DeviceName { get; }
        string DeviceOSVersion { get; }                        
		List<ILicence> Licences { get; }
		void AddLicence(ILicence licence);
	    void AddLicenceContainer(ILicenceContainer licenceContainer);
	    ILicence GetLicence(ProductID productID);
		/// <summary>
		/// IsLicenced also takes a product version, unlike ContainsLicence.
		/// </summary>
		bool IsLicenced(ProductID productID, Version productVersion);
		void RemoveLicence(ILicence licence);
	    void RemoveLicence(ProductID productID);
		void ReplaceLicence(ILicence licence);
	}
}
