/*
 * Holds a product key string in normalized form together with its split segments and a validity
 * flag computed elsewhere. Equality and hash code both work on the normalized string, so keys
 * match regardless of case or surrounding spaces.
 */
using System;
using System.Collections.Generic;

namespace GARDETOR.Common.Core.Licensing
{
    /// <summary>
    /// Klasse zum Verwalten der Produktschlüssel auf Gültigkeit.
    /// </summary>
    class ProductKey : IProductKey
    {
        private string _productKey;
        private List<string> _productKeySplit;
        private bool _isValid;

        /// <summary>
        /// ProductKey-Objekt aufbauen.
        /// </summary>
        /// <param name="productKey">Produktschlüssel.</param>
        /// <param name="splittedKey">Aufgeteilter Produktschlüssel.</param>
        /// <param name="isValid">Bool für die Gültgigkeit des Produktschlüssels.</param>
        public ProductKey(string productKey, List<string> splittedKey, bool isValid)
        {
            // Trimming and upper-casing here means " ab-1234 " and "AB-1234" give the same
            // ToString, Equals result and hash. The split list is stored exactly as passed in.
            this._productKey = productKey.Trim().ToUpper();
            this._productKeySplit = splittedKey;
            this._isValid = isValid;
        }

        #region ToStrings

        public override string ToString() { return this._productKey; }

        #endregion

        #region Gleichheit

        /// <summary>
        /// The first segment is returned as it was split, without the upper-casing applied to the
        /// full key.
        /// </summary>
        public string ProductNameShort { get { return _productKeySplit[0]; } }
        /// <summary>
        /// The validity flag is only stored here. The caller decides it when constructing the key.
        /// </summary>
        public bool IsValid { get { return this._isValid; } }

        public override bool Equals(object obj)
        {
            IProductKey p = obj as IProductKey;
            if (p == null) { return false; }
            // Any IProductKey implementation is compared through its ToString, ignoring case.
            return this.ToString().Equals(p.ToString(), StringComparison.CurrentCultureIgnoreCase);
        }

        public override int GetHashCode()
        {
            // Hashing the upper-cased string keeps the hash consistent with the case-insensitive
            // Equals for ProductKey instances.
            return this.ToString().GetHashCode();
        }

        #endregion
    }
}
