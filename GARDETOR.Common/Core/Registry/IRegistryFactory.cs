/*
 * Creates registry key and value objects; a key is addressed by RootKey, RegistryKeyView and path,
 * and a value by name and RegistryValueKindGI, optionally with a key and an initial value.
 */
using System;

namespace GARDETOR.Common.Core.Registry
{
    public interface IRegistryFactory
    {
        IRegistryKey CreateKey(RootKey rootKey, RegistryKeyView view, String key);
        IRegistryValue CreateValue(IRegistryKey key, String valueName, RegistryValueKindGI valueKind);
        IRegistryValue CreateValue(String valueName, RegistryValueKindGI valueKind, Object value);
        IRegistryValue CreateValue(IRegistryKey key, String valueName, RegistryValueKindGI valueKind, Object value);
    }
}
