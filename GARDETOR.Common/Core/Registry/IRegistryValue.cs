/*
 * A single registry value as a property, tied to its IRegistryKey and kind, which can be created,
 * checked for existence, removed, and updated from another value.
 */
using System;
using GARDETOR.Common.Core.Data;
using GARDETOR.Common.Core.Security;

namespace GARDETOR.Common.Core.Registry
{
    public interface IRegistryValue : IProperty
    {
        bool Create();
        Boolean Exists { get; }
        IRegistryKey Key { get; }
        RegistryValueKindGI RegistryValueKind { get; }
        Boolean Remove();

        void Update(IRegistryValue registryValue);
    }
}
