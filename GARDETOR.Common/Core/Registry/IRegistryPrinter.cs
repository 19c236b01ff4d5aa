/*
 * Turns a RootKey into a string form.
 */
namespace GARDETOR.Common.Core.Registry
{
    public interface IRegistryPrinter
    {
        string RootKeyToString(RootKey rootKey);
    }
}
