/*
 * Read-only facts about the device and operating system, plus settable product information.
 */
namespace GARDETOR.Common.Core
{
    public interface IEnvironmentInformation
    {
        string DeviceID { get; }
        string DeviceName { get; }
        string OSVersion { get; }
        string ProcessorID { get; }
        IProductInformation ProductInformation { get; set; }
    }
}
