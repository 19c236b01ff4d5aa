using System;
using System.Collections.Generic;

using GARDETOR.Common.Core.Licensing;

namespace GARDETOR.Common.Core.Licensing
{    
    /// <summary>
    /// Factory zum Erstellen von ProductKey-Objekten.
    /// </summary>
    public static class ProductKeyFactory
    {
        /// <summary>
        /// Erstellt einen neuen ProductKey mit der angegebenen ProduktID.
        /// </summary>
        /// <param name="productInfo">ProductInfo mit ProduktID.</param>
        /// <returns></returns>
        public static IProductKey GenerateNewKey(IProductInfo productInfo)
        {
            Guid guid = Guid.NewGuid();            
            // The key is the short name followed by the first 16 hex digits in blocks of 4: for
            // example ABCDEF0123456789 becomes ABCD-EF01-2345-6789.
            return Create(productInfo.ProductNameShort + "-" + guid.ToString("N").Substring(0, 16).Insert(4, "-").Insert(9, "-").Insert(14, "-").ToUpper());
        }

        /// <summary>
        /// Erstellt einen Dummy ProductKey der ungültig ist.
        /// </summary>
        /// <param name="productInfo">Produkt, für das ein Dummy Key erstellt werden soll.</param>
        /// <returns></returns>
        public static IProductKey GetDummyKey(IProductInfo productInfo)
        {
            // This has a valid format; whether it passes IsValidProductKeyFormat depends only on
            // the short name being known.
            return Create(productInfo.ProductNameShort + "-0000-0000-0000-NONE");
        }

        public static IProductKey Create(string productKey)
        {
            List<string> splitKey = SplitKey(productKey);
            // Validity is worked out once here and stored; it does not depend on the trim done in
            // the constructor.
            return new ProductKey(productKey, splitKey, IsValidProductKeyFormat(splitKey));
        }

        /// <summary>
        /// Kurzform des Produkts und des Schlüssels separiert.
        /// </summary>
        /// <param name="productKey">Produktschlüssel.</param>
        /// <returns>List<string> Produktschlüssel als Kurzform, erster Eintrag, danach Schlüssel.</returns>
        private static List<string> SplitKey(string productKey)
        {
            // The false argument is passed unchanged to StringHelper.Split.
            string[] pSplit = GARDETOR.Common.Core.StringHelper.Split(productKey, "-", false);
            if (pSplit == null || pSplit.Length == 0) { return null; }
            return new List<string>(pSplit);
        }

        /// <summary>
        /// Bool für die Gültigkeit des Produktschlüssels.
        /// </summary>
        /// <param name="splittedKey">Aufgeteilter Produktschlüssel als List<string>.</param>
        /// <returns>Bool, ob der Schlüssel alle Merkmale erfüllt.</returns>
        private static bool IsValidProductKeyFormat(List<string> splittedKey)
        {
            if (splittedKey == null) { return false; }
            // enthält er 5 Elemente
            if (splittedKey.Count != 5) { return false; }
            // Only the four key blocks are checked for length and characters; the short name is
            // checked only against known products.
            for (int i = 1; i < splittedKey.Count; i++)
            {
                // beinhalten die Elemente nach der Kurzform je 4 Zeichen
                if (splittedKey[i].Length != 4) { return false; }
                // sind alle Zeichen Buchstaben oder Zahlen
                string s = splittedKey[i];
                for (int j = 0; j < s.Length; j++)
                {
                    // Char.IsLetterOrDigit also accepts non-ASCII letters and digits.
                    if (!Char.IsLetterOrDigit(s[j])) { return false; }
                }
            }

            // beinhaltet das erste Element einen bekannten Wert bzw. Kurzform des Produktes
            //wenn die Kurzform des Productes vorliegt
            foreach (IProductInfo prodProduct in ProductInfoFactory.CreateAllProducts())
            {
                // Runs for every call and fills the product cache on first use.
                if (prodProduct.ProductNameShort.Equals(splittedKey[0], StringComparison.CurrentCultureIgnoreCase))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Prüfen, ob die Zeichenkette in Produktschlüsselform ist.
        /// </summary>
        /// <param name="productKey">String des Produktschlüssels.</param>
        /// <returns>Bool, ob der Schlüssel alle Merkmale erfüllt.</returns>
        public static bool IsValidProductKeyFormat(string productKey)
        {
            // Rejects null and whitespace first, so SplitKey never gets a null string.
            if (productKey == null || productKey.Trim() == "") { return false; }
            // alle Bedingungen prüfen
            return IsValidProductKeyFormat(SplitKey(productKey));
        }
    }
}
