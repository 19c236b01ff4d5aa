using System;
using GARDETOR.Common.Core;

namespace GARDETOR.Common.Core
{
    /// <summary>
    /// Name, version and legal texts of the running product.
    /// </summary>
    public interface IProductInformation
    {
        string CompanyName { get; }
        string CopyrightInformation { get; }
        string LicenceInformation { get; }
        string Name { get; }
        Version Version { get; }
    }
}
