/*
 * Registry value types numbered as in Microsoft.Win32.RegistryValueKind, so an integer cast maps
 * between the two.
 */
namespace GARDETOR.Common.Core.Registry
{
    public enum RegistryValueKindGI
    {
        None = -1,
        Unknown = 0,
        String = 1,
        ExpandString = 2,
        Binary = 3,
        DWord = 4,
        MultiString = 7,
        QWord = 11
    }
}
