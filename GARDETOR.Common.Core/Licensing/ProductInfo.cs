
/*
 * Describes one product: ID, full name, short name and trial time. Equality and hash code use the
 * ID alone.
 */
namespace GARDETOR.Common.Core.Licensing
{
    /// <summary>
    /// Produktinformationsklasse zu einem Produktschlüssel.
    /// </summary>
    class ProductInfo : IProductInfo
    {
        /// <summary>
        /// Trial length in seconds. LicenceCheckoutTrialGI adds it to the current time as seconds.
        /// </summary>
        private int _productTrialTime;
        private ProductID _productID;
        private string _productName;
        private string _productNameShort;

        public int ProductTrialTime { get { return this._productTrialTime; } }
        public ProductID ProductID { get { return this._productID; } }
        public string ProductName { get { return this._productName; } }
        public string ProductNameShort { get { return this._productNameShort; } }

        /// <summary>
        /// Produktinformationsobjeckts aufbauen.
        /// </summary>
        /// <param name="productID">ID des Produkts.</param>
        /// <param name="productName">Name des Produkts.</param>
        /// <param name="productNameShort">Kurzname des Produkts.</param>
        public ProductInfo(ProductID productID, string productName, string productNameShort, int productTrialTime)
        {
            this._productTrialTime = productTrialTime;
            this._productID = productID;
            this._productName = productName;
            this._productNameShort = productNameShort;
        }

        #region ToStrings

        public override string ToString() { return this.ProductName; }

        #endregion

        #region Gleichheit

        /// <summary>
        /// Only the product ID is compared. Names and trial time play no part.
        /// </summary>
        public override bool Equals(object obj)
        {
            ProductInfo pi = obj as ProductInfo;
            if (pi == null) { return false; }
            return this.ProductID.Equals(pi.ProductID);
        }

        public override int GetHashCode()
        {
            // The enum's integer value serves directly as hash, which matches Equals.
            return (int)this.ProductID;
        }

        #endregion
    }
}
