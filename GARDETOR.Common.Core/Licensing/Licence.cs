/*
 * Models a stored licence: product, key, version, registration date, holder ID, activation flag,
 * expiry date and third-party text. Both short constructors give a licence that is not activated
 * and never expires, with no version. One takes a generated key, and the other derives the product
 * info from an existing key.
 */
using System;

namespace GARDETOR.Common.Core.Licensing
{
    class Licence : ILicence
    {
        IProductInfo _productInfo;
        IProductKey productKey;
        Version productVersion;
        /// <summary>
        /// DateTime.MaxValue means no expiry. Checks such as LicenceContainerGI.IsLicenced then
        /// never treat the licence as expired.
        /// </summary>
        DateTime expirationDate = DateTime.MaxValue;
        string _thirdPartyLicenceInformation;
        bool activated;
        int licenceHolderID;
        DateTime registerDate = DateTime.MinValue;

        public Licence(IProductInfo productInfo, IProductKey productKey, Version productVersion, DateTime registerDate,
                       int licenceHolderID, bool activated, DateTime expirationDate, string thirdPartyLicenceInformation)
        {
            this._productInfo = productInfo;
            this.productKey = productKey;
            this.productVersion = productVersion;
            this.registerDate = registerDate;
            this.licenceHolderID = licenceHolderID;
            this.activated = activated;
            this.expirationDate = expirationDate;
            this._thirdPartyLicenceInformation = thirdPartyLicenceInformation;
        }

        /// <summary>
        /// This constructor creates a new licence for a product with a freshly generated key,
        /// registered now, holder ID 0 and not activated.
        /// </summary>
        public Licence(IProductInfo productInfo)
            : this(productInfo, ProductKeyFactory.GenerateNewKey(productInfo), null, DateTime.Now, 0, false, DateTime.MaxValue, null) { }

        /// <summary>
        /// This constructor derives the product info from the key, so the key's product short name
        /// decides the product.
        /// </summary>
        public Licence(IProductKey productKey, DateTime registerDate, int licenceHolderID)
            : this(ProductInfoFactory.Create(productKey), productKey, null, registerDate, licenceHolderID, false, DateTime.MaxValue, null) { }

        #region ILicence

        public IProductInfo ProductInfo { get { return this._productInfo; } }
        public IProductKey ProductKey { get { return this.productKey; } }
        public Version ProductVersion
        {
            get
            {
                if (this.productVersion == null) { this.productVersion = new Version(0, 0, 0, 0); }
                return this.productVersion;
            }
        }
        /// <summary>
        /// Always SingleUse, whatever the key or expiry date.
        /// </summary>
        public LicenceType LicenceType { get { return LicenceType.SingleUse; } }
        public DateTime ExpirationDate { get { return this.expirationDate; } }
        public string ThirdPartyLicenceInformation { get { return this._thirdPartyLicenceInformation; } }

        #endregion

        public bool Activated { get { return this.activated; } }
        public int LicenceHolderID { get { return this.licenceHolderID; } }
        public DateTime RegisterDate { get { return this.registerDate; } }

        /// <summary>
        /// ToString shows the product name, for example in lists.
        /// </summary>
        public override string ToString() { return this.ProductInfo.ProductName; }
    }
}
