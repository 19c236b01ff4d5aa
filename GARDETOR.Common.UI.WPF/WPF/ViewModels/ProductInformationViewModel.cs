/*
 * Exposes product details read from an IProductInformation for display. Every property reads the
 * source at call time and keeps no copy of it.
 */
using System;
using GARDETOR.Common.Core;
using GARDETOR.Common.UI.ViewModels;

namespace GARDETOR.Common.UI.WPF.ViewModels
{
    public class ProductInformationViewModel : AViewModel
    {
        private IProductInformation _productInformation;

        public ProductInformationViewModel(IBasicFrame basicFrame, IProductInformation productInformation)
            : base(basicFrame)
        {
            this._productInformation = productInformation;
        }

        public bool HasCompanyName
        {
            get
            {
                // Lets the view hide the company line when the name is null, empty or whitespace.
                return !string.IsNullOrWhiteSpace(this._productInformation.CompanyName);
            }
        }
        public string CompanyName
        {
            get
            {
                return this._productInformation.CompanyName;
            }
        }
        public string CopyrightInformation
        {
            get
            {
                return this._productInformation.CopyrightInformation;
            }
        }
        public string LicenceInformation
        {
            get
            {
                return this._productInformation.LicenceInformation;
            }
        }
        public string Name
        {
            get
            {
                return this._productInformation.Name;
            }
        }
        public string Version
        {
            get
            {
                // Formats the version with ToString, so the view binds to text rather than the
                // version object.
                return this._productInformation.Version.ToString();
            }
        }
    }
}
