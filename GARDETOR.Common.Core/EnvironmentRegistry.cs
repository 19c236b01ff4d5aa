/*
 * Every property read builds a registry key path from the company and product names of
 * Global.Core.BasicFrameDefault. It then asks RegistryFactory for a key, using
 * ApplicationRegistryView, so later changes to those names or the view affect the next read.
 */
using GARDETOR.Common.Core.Registry;

namespace GARDETOR.Common.Core
{
    /// <summary>
    /// The company and product keys lie under Software\&lt;company&gt;[\&lt;product&gt;] of the default basic
    /// frame, in the application's registry view.
    /// </summary>
    internal class EnvironmentRegistry : IEnvironmentRegistry
    {
        private IRegistryFactory _registryFactory;
        private IRegistryPrinter _registryPrinter;

        public RegistryKeyView ApplicationRegistryView { get; set; }
        /// <summary>
        /// The factory is created lazily on first read. Assign another one before the first key
        /// property is read to have it used instead.
        /// </summary>
        public IRegistryFactory RegistryFactory { get { if (_registryFactory == null) { RegistryFactory = new RegistryFactory(); } return _registryFactory; } set { _registryFactory = value; } }
        public IRegistryPrinter RegistryPrinter { get { if (_registryPrinter == null) { RegistryPrinter = new RegistryPrinter(); } return _registryPrinter; } set { _registryPrinter = value; } }

        public IRegistryKey GetRegistryMachineCompanyKeyPath { get { return CreateKey(RootKey.LocalMachine, false); } }
        public IRegistryKey GetRegistryMachineProductKeyPath { get { return CreateKey(RootKey.LocalMachine, true); } }
        public IRegistryKey GetRegistryUserCompanyKeyPath { get { return CreateKey(RootKey.CurrentUser, false); } }
        public IRegistryKey GetRegistryUserProductKeyPath { get { return CreateKey(RootKey.CurrentUser, true); } }

        private IRegistryKey CreateKey(RootKey rootKey, bool withProduct)
        {
            IBasicFrame basicFrame = Global.Core.BasicFrameDefault;
            // For company C and product P this gives Software\C\P. With withProduct false it gives
            // Software\C.
            string key = @"Software\" + basicFrame.CompanyName + (withProduct ? "\\" + basicFrame.ProductName : "");
            return RegistryFactory.CreateKey(rootKey, ApplicationRegistryView, key);
        }
    }
}
