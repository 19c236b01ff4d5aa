/*
 * Holds the licences of one device, at most one per product ID, together with the device's ID,
 * name and OS version. AddLicence rejects a second licence for a product. ReplaceLicence and
 * AddLicenceContainer overwrite instead. IsLicenced combines lookup, major-version, expiry and
 * activation checks into one answer.
 */
using System;
using System.Collections.Generic;


namespace GARDETOR.Common.Core.Licensing.IXVIVIO
{
    /// <summary>
    /// Container für Lizenzen
    /// </summary>
    class LicenceContainerGI : ILicenceContainer
    {
        private string deviceID;
        private string deviceName;
        private string deviceOSVersion;

        /// <summary>
        /// Keyed by ProductID, so the key of each entry is always its licence's
        /// ProductInfo.ProductID.
        /// </summary>
        private Dictionary<ProductID, ILicence> licences = new Dictionary<ProductID, ILicence>();

        public LicenceContainerGI(string deviceID, string deviceName, string deviceOSVersion)
            : this(deviceID, deviceName, deviceOSVersion, new List<ILicence>()) { }

        public LicenceContainerGI(string deviceID, string deviceName, string deviceOSVersion,
                                    List<ILicence> licences)
        {
            this.deviceID = deviceID;
            this.deviceName = deviceName;
            this.deviceOSVersion = deviceOSVersion;
            // Replaces the empty dictionary from the field initializer with one built from the
            // list.
            this.licences = LicenceListToDictionary(licences);
        }

        private Dictionary<ProductID, ILicence> LicenceListToDictionary(List<ILicence> licenceList)
        {
            Dictionary<ProductID, ILicence> licenceDictionary = new Dictionary<ProductID, ILicence>();
            foreach (ILicence licence in licenceList)
            {
                // A second licence for the same product ID in the initial list aborts construction
                // with an exception.
                if (licenceDictionary.ContainsKey(licence.ProductInfo.ProductID))
                {
                    throw new Exception("No duplicate licences allowed in one container.");
                }
                licenceDictionary.Add(licence.ProductInfo.ProductID, licence);
            }
            return licenceDictionary;
        }

        public bool ContainsLicence(ProductID productID)
        {
            return this.licences.ContainsKey(productID);
        }

        public string DeviceID { get { return this.deviceID; } }
        public string DeviceName { get { return this.deviceName; } }
        public string DeviceOSVersion { get { return this.deviceOSVersion; } }
        /// <summary>
        /// Returns a new list on each call, so adding to or removing from it does not change the
        /// container.
        /// </summary>
        public List<ILicence> Licences { get { return new List<ILicence>(this.licences.Values); } }

        public void AddLicence(ILicence licence)
        {
            // The duplicate check is by product ID only. A different key for the same product is
            // still rejected, so use ReplaceLicence to overwrite.
            if (ContainsLicence(licence.ProductInfo.ProductID))
            {
                throw new System.Exception("No duplicate licences allowed in one container.");
            }
            this.licences.Add(licence.ProductInfo.ProductID, licence);
        }

        /// <summary>
        /// Licences from the other container win for products both contain. Products found only
        /// here stay untouched.
        /// </summary>
        public void AddLicenceContainer(ILicenceContainer licenceContainer)
        {
            foreach (ILicence licence in licenceContainer.Licences)
            {
                ReplaceLicence(licence);
            }
        }

        public ILicence GetLicence(ProductID productID)
        {
            // Returns null for an unknown product instead of throwing, and IsLicenced relies on
            // that.
            if (!ContainsLicence(productID)) { return null; }
            return this.licences[productID];
        }

        public bool IsLicenced(ProductID productID, Version productVersion)
        {
            ILicence licence = GetLicence(productID);
            if (licence == null) { return false; }
            if (licence.ProductVersion.Major < productVersion.Major) { return false; }
            // An expiry date already in the past fails. The default DateTime.MaxValue never does.
            if (licence.ExpirationDate < System.DateTime.Now) { return false; }
            return licence.Activated;
        }

        public void RemoveLicence(ILicence licence)
        {
            RemoveLicence(licence.ProductInfo.ProductID);
        }

        public void RemoveLicence(ProductID productID)
        {
            // Removing a product that is not present is a no-op.
            if (!this.licences.ContainsKey(productID)) { return; }
            this.licences.Remove(productID);
        }

        public void ReplaceLicence(ILicence licence)
        {
            // Removing first means AddLicence never sees a duplicate here, whether or not the
            // product was present.
            RemoveLicence(licence);
            AddLicence(licence);
        }
    }
}
