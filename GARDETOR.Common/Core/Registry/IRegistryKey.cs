/*
 * A registry key seen as a property set, which reports whether it exists along with its root,
 * view, path, parent and sub keys, and manages the values it holds by name.
 */
using System;
using System.Collections.Generic;
using GARDETOR.Common.Core.Data;

namespace GARDETOR.Common.Core.Registry
{
    public interface IRegistryKey : IPropertySet
    {
        bool Contains(String registryValueName);
        void Create();
        IRegistryValue CreateValue(String registryValueName, RegistryValueKindGI valueKind);
        IRegistryValue CreateValue(String registryValueName, RegistryValueKindGI valueKind, Object value);

        Boolean               IsExisting      { get; }
        String                Key             { get; }
        IRegistryKey          Parent          { get; }
        Boolean               Remove(String registryValueName);
        RootKey               RootKey         { get; }
        IRegistryKeyCollection SubKeys         { get; }
        IList<String> RegistryValueNames { get; }

        /// <summary>
        /// new hides the IPropertySet indexer, so lookups by value name are typed as
        /// IRegistryValue.
        /// </summary>
        new IRegistryValue    this[String registryValueName]   { get; set; }

        void                  Update(IRegistryKey registryKey);

        RegistryKeyView       View            { get; }
    }
}
