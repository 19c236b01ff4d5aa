/*
 * Collection of sub keys under a Parent key that are queried and removed by name, with a typed
 * indexer hiding the IPropertySetCollection one and an Update that takes another collection.
 */
using System;
using System.Collections.Generic;
using GARDETOR.Common.Core.Data;

namespace GARDETOR.Common.Core.Registry
{
    public interface IRegistryKeyCollection : IPropertySetCollection
    {
        bool Contains(String registryKeyName);
        IRegistryKey GetRegistryKey(String registryKeyName);
        IRegistryKey Parent { get; }
        IList<String> RegistryKeyNames { get; }
        Boolean Remove(String registryKeyName);
        
        new IRegistryKey this[String registryKeyName] { get; }

        void Update(IRegistryKeyCollection registryKeyCollection);
    }
}
