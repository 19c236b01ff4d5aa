/*
 * Describes a product by its ProductID, full and short names, and an integer trial time.
 */
using System;

namespace GARDETOR.Common.Core.Licensing
{
    public interface IProductInfo
    {
        int ProductTrialTime { get; }
        ProductID ProductID { get; }
        String ProductName { get; }
        String ProductNameShort { get; }
    }
}
