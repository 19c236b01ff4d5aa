/*
 * Contract for a disposable server that checks out a licence for a given ProductID and product
 * version.
 */
using System;

namespace GARDETOR.Common.Core.Licensing
{
    public interface ILicenceServer : IDisposable, IBasic
    {
        ILicenceCheckout CheckOutLicence(ProductID productID, Version productVersion);
    }
}
