/*
 * Maps product identifiers to a display name and a four-letter short code through two static
 * dictionaries, and maps either kind of string back to an identifier by linear search. Lookups by
 * identifier index the dictionaries directly. The reverse lookup tries display names before short
 * codes and throws a plain Exception when neither matches. The key-based overload delegates to the
 * string overload using the key's short name.
 */
using System;
using System.Collections.Generic;

namespace GARDETOR.Common.Core.Licensing
{
    public static class ProductIDMapper
    {
        /// <summary>
        /// Display names keyed by product identifier; eight entries, matching the keys of
        /// productsShort.
        /// </summary>
        private static Dictionary<ProductID, string> products = new Dictionary<ProductID, string>()
        {
            {ProductID.GI_Mobil, "GARDETOR Mobil"},
            {ProductID.FKS, "GARDETOR Mobil - FKS"},
            {ProductID.NTV2, "NTV2"}, 
            {ProductID.GISConnectorExcel, "GISconnector for Excel"}, 
            {ProductID.StakeOutTool, "Stakeout Tool"}, 
            {ProductID.GI_Mobil_Runtime, "GARDETOR Mobil RT"}, 
            {ProductID.GI_Field, "GARDETOR Field"},
            {ProductID.GeoTools, "Geo-Tools"}
        };

        /// <summary>
        /// Four-letter short codes for the same eight identifiers.
        /// </summary>
        private static Dictionary<ProductID, string> productsShort = new Dictionary<ProductID, string>()
        {
            {ProductID.GI_Mobil, "GIMO"},
            {ProductID.FKS, "GIAS"},
            {ProductID.NTV2, "GINT"},
            {ProductID.GISConnectorExcel, "GCEX"},
            {ProductID.StakeOutTool, "GISO"},
            {ProductID.GI_Mobil_Runtime, "GIRT"},
            {ProductID.GI_Field, "GIFI"},
            {ProductID.GeoTools, "GIGT"}
        };

        /// <summary>
        /// Dictionary indexer: an identifier absent from the table throws KeyNotFoundException.
        /// </summary>
        public static string GetProductName(ProductID productID)
        {
            return products[productID];
        }

        public static string GetProductNameShort(ProductID productID)
        {
            return productsShort[productID];
        }

        /// <summary>
        /// Accepts either a display name or a short code, compared case-insensitively under the
        /// current culture; "gimo" and "GARDETOR Mobil" both resolve to GI_Mobil.
        /// </summary>
        public static ProductID GetProductID(string productName)
        {
            // Display names are tried first; for ProductID.FKS's short code, every display
            // comparison fails and the second loop returns FKS.
            foreach (ProductID productID in products.Keys)
            {
                if (products[productID].Equals(productName, StringComparison.CurrentCultureIgnoreCase))
                {
                    return productID;
                }
            }

            foreach (ProductID productID in productsShort.Keys)
            {
                if (productsShort[productID].Equals(productName, StringComparison.CurrentCultureIgnoreCase))
                {
                    return productID;
                }
            }

            // Reached only when neither table matches, including for null input.
            throw new Exception("No ProductID for ProductName found.");
        }

        /// <summary>
        /// A null key throws NullReferenceException; an unknown short name throws from the string
        /// overload.
        /// </summary>
        public static ProductID GetProductID(IProductKey productKey)
        {
            return GetProductID(productKey.ProductNameShort);
        }
    }
}
