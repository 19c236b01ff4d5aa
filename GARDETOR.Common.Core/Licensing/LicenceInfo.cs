/*
 * Takes a snapshot of another object's licence information so it can be kept and compared apart
 * from its source. Equality and hash code depend on the product key alone.
 */
using System;

namespace GARDETOR.Common.Core.Licensing
{
    public class LicenceInfo : ILicenceInfo
    {
        private IProductInfo _productInfo = null;
        private IProductKey _productKey = null;
        private Version _productVersion = null;
        private LicenceType _licenceType;
        private DateTime _expirationDate;
        private string _thirdPartyLicenceInformation = null;

        public IProductInfo ProductInfo { get { return this._productInfo; } }
        public IProductKey ProductKey { get { return this._productKey; } }
        public Version ProductVersion { get { return this._productVersion; } }
        public LicenceType LicenceType { get { return this._licenceType; } }
        public DateTime ExpirationDate { get { return this._expirationDate; } }
        public string ThirdPartyLicenceInformation { get { return this._thirdPartyLicenceInformation; } }

        /// <summary>
        /// Kopierkonstruktor, zum Übernehmen der Lizenzinformation.
        /// </summary>
        /// <param name="licenceInfo">Fremde Lizenzinformation.</param>
        public LicenceInfo(ILicenceInfo licenceInfo) 
        {
            // Each value is read once here. Later changes to the source's own fields are not
            // reflected.
            this._productInfo = licenceInfo.ProductInfo;
            this._productKey = licenceInfo.ProductKey;
            this._productVersion = licenceInfo.ProductVersion;
            this._licenceType = licenceInfo.LicenceType;
            this._expirationDate = licenceInfo.ExpirationDate;
            this._thirdPartyLicenceInformation = licenceInfo.ThirdPartyLicenceInformation;
        }

        #region ToStrings

        /// <summary>
        /// ToString shows only the product name, so two entries for the same product look alike.
        /// </summary>
        public override string ToString() { return this.ProductInfo.ProductName; }

        #endregion

        #region Gleichheit

        public override bool Equals(Object obj)
        {
            // Only LicenceInfo instances can be equal. Another ILicenceInfo, such as a check-out
            // object, compares unequal even with the same key.
            LicenceInfo l = obj as LicenceInfo;
            if (l == null) { return false; }
            // Keys compare case-insensitively through ProductKey.Equals, so "ab-1234-…" equals
            // "AB-1234-…".
            return this.ProductKey.Equals(l.ProductKey);
        }

        public override int GetHashCode()
        {
            // The hash follows the key just as Equals does, so equal instances land in the same
            // bucket.
            return this.ProductKey.GetHashCode();
        }
        #endregion
    }
}
