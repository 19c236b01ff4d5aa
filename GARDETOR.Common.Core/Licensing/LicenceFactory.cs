/*
 * Creates licences either with a freshly generated key for a product or from an existing key.
 * Key-based licences are registered now, with holder ID 0 unless one is given. Both paths give
 * licences that are not activated.
 */
using System;

namespace GARDETOR.Common.Core.Licensing
{
    public static class LicenceFactory
    {
        public static ILicence Create(IProductInfo productInfo)
        {
            return new Licence(productInfo);
        }

        public static ILicence Create(IProductKey productKey)
        {
            return Create(productKey, 0);
        }

        public static ILicence Create(IProductKey productKey, int licenceHolderID)
        {
            DateTime date = DateTime.Now;
            return new Licence(productKey, date, licenceHolderID);
        }
    }
}
