/*
 * Registry section with a settable view, factory and printer, plus four read-only properties
 * giving company and product keys for both machine and user.
 */
using GARDETOR.Common.Core;
using GARDETOR.Common.Core.Registry;

namespace GARDETOR.Common.Core
{
    public interface IEnvironmentRegistry
    {
        RegistryKeyView ApplicationRegistryView { get; set; }
        IRegistryFactory RegistryFactory { get; set; }
        IRegistryPrinter RegistryPrinter { get; set; }
        IRegistryKey GetRegistryMachineCompanyKeyPath { get; }
        IRegistryKey GetRegistryMachineProductKeyPath { get; }
        IRegistryKey GetRegistryUserCompanyKeyPath { get; }
        IRegistryKey GetRegistryUserProductKeyPath { get; }
    }
}
