using System;

namespace GARDETOR.Common.Core
{
    public class ProductInformation : IProductInformation
    {
        public ProductInformation(string name, string companyName, Version version, string copyrightInformation, string licenceInformation)
        {
            CompanyName = companyName;
            Name = name;
            Version = version;

            if (copyrightInformation == null)
            {
                copyrightInformation = "";
            }

            CopyrightInformation = copyrightInformation;

            if (licenceInformation == null)
            {
                licenceInformation = "";
            }

            LicenceInformation = licenceInformation;
        }

        public string CompanyName
        {
            get;
        }

        public string CopyrightInformation
        {
            get;
        }

        public string LicenceInformation
        {
            get;
        }

        public string Name
        {
            get;
        }

        public Version Version
        {
            get;
        }

        /// <summary>
        /// Lists all five values on one line; a null value appears as an empty slot after its
        /// label.
        /// </summary>
        public override string ToString()
        {
            return (string.Format("ProductName: {0}, Version: {1}, Company: {2}, CopyrightInformation: {3}, LicenceInformation: {4}", Name, Version, CompanyName, CopyrightInformation, LicenceInformation));
        }
    }
}
