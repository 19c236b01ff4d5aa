using System;

namespace GARDETOR.Common.Core
{
    /// <summary>
    /// Facts about this machine and the running product, read from the operating system.
    /// </summary>
    internal class EnvironmentInformation : IEnvironmentInformation
    {
        private IProductInformation _productInformation;

        public string DeviceID { get { return Environment.MachineName; } }
        public string DeviceName { get { return Environment.MachineName; } }
        public string OSVersion { get { return Environment.OSVersion.VersionString; } }
        public string ProcessorID { get { return Environment.GetEnvironmentVariable("PROCESSOR_IDENTIFIER"); } }

        /// <summary>
        /// Built on first use from the default basic frame and the application's main assembly.
        /// </summary>
        public IProductInformation ProductInformation
        {
            get
            {
                if (_productInformation == null)
                {
                    IBasicFrame basicFrame = Global.Core.BasicFrameDefault;
                    Version version = Global.Core.Reflection.ApplicationMainAssembly?.GetName().Version;
                    _productInformation = new ProductInformation(basicFrame.ProductName, basicFrame.CompanyName, version, "", "");
                }
                return _productInformation;
            }
            set { _productInformation = value; }
        }
    }
}
