using System.Collections.Generic;


namespace GARDETOR.Common.Core.Licensing
{
    /// <summary>
    /// Factory zum Erstellen von ProductInformation-Objekten.
    /// </summary>
    public static class ProductInfoFactory
    {
        /// <summary>
        /// Alle Produkte.
        /// </summary>
        /// <returns> </returns>
        public static List<IProductInfo> CreateAllProducts()
        {
            // The first call fills the cache; Create calls made before that still build fresh
            // objects. No locking is done here.
            if (_productInfoDictionary == null)
            {
                Dictionary<ProductID, IProductInfo> productInfoDictionary = new Dictionary<ProductID, IProductInfo>();
                foreach (ProductID productID in GARDETOR.Common.Core.ListHelper.GetEnumValues(typeof(ProductID)))
                {
                    // Create is called while the cache is still null, so it builds the objects
                    // here instead of reading the cache.
                    productInfoDictionary.Add(productID, Create(productID));
                }
                // The cache is set only after it is complete, so Create never sees a partial
                // dictionary.
                _productInfoDictionary = productInfoDictionary;
            }
            // A new list each call, so callers cannot change the cache.
            return new List<IProductInfo>(_productInfoDictionary.Values);
        }

        static Dictionary<ProductID, IProductInfo> _productInfoDictionary;

        /// <summary>
        /// Informationen zu einem Produkt zum Produktnamen erzeugen.
        /// </summary>
        /// <param name="productName">Vollproduktname.</param>
        /// <returns>ProductInfo-Objekt.</returns>
        public static IProductInfo Create(string productName)
        {
            return Create(ProductIDMapper.GetProductID(productName));
        }

        /// <summary>
        /// Informationen zu einem Produkt zum Produktschlüssel erzeugen.
        /// </summary>
        /// <param name="productKey">Produktschlüssel.</param>
        /// <returns>ProductInfo-Objekt.</returns>
        public static IProductInfo Create(IProductKey productKey)
        {
            return Create(ProductIDMapper.GetProductID(productKey));
        }

        /// <summary>
        /// Informationen zu einem Produkt zur ProduktID erzeugen.
        /// </summary>
        /// <param name="productID">ProduktID.</param>
        /// <returns>Produktinformationsklasse.</returns>
        public static IProductInfo Create(ProductID productID)
        {
            // wenn vorhanden, Produktinformation aus Dictionary zurückgeben
            if (_productInfoDictionary != null) { return _productInfoDictionary[productID]; }

            // mit GARDETOR diese Daten direkt im Programm hinterlegt, wenn diese weitergegeben werden sollen, kann man diese als Datei im Programmordner führen, Threadingaspekte beachten
            int productTrialTime;
            switch (productID)
            {
                case ProductID.SignalProcessing:
                    productTrialTime = 20 * 60; // 1200; // [s];
                    break;
                case ProductID.MasterModelling:
                    productTrialTime = 1400; // [s];
                    break;
                case ProductID.MasterModelling_Frame_V6:
                    productTrialTime = 0; // Prefabrication frame has no Demo, just Full mode or Configurator mode, configurator is uncoded and need no licence at all.
                    break;
                case ProductID.ConstructionImaging:
                    // int.MaxValue seconds is still added by the trial checkout as a TimeSpan;
                    // this only works while DateTime.Now plus about 68 years stays in range.
                    productTrialTime = int.MaxValue;
                    break;
                case ProductID.SignalProcessing_Frame_V7:
                    productTrialTime = 20 * 60; //1200; // [s];
                    break;
                default:
                    productTrialTime = 0; // [s];
                    break;
            }
            // Names come from the mapper, so they must be defined for every ID that reaches here.
            return new ProductInfo(productID, ProductIDMapper.GetProductName(productID), ProductIDMapper.GetProductNameShort(productID), productTrialTime);
        }        
    }
}
