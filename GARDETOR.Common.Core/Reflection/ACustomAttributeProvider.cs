/*
 * Wraps a framework attribute provider and memoizes its lookups per instance: the untyped list is
 * built once, and typed lists are built once per attribute type and kept in a dictionary.
 * IsDefined is not cached and always asks the wrapped provider.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

namespace GARDETOR.Common.Core.Reflection
{
    internal abstract class ACustomAttributeProvider : ICustomAttributeProvider
    {
        private System.Reflection.ICustomAttributeProvider _customAttributeProvider;
        private List<Object> _customAttributes; private Dictionary<Type, List<Object>> _typedCustomAttributesDictionary = new Dictionary<Type, List<Object>>();
        
        public ACustomAttributeProvider(System.Reflection.ICustomAttributeProvider customAttributeProvider)
        {
            _customAttributeProvider = customAttributeProvider;
        }
        
        public Boolean IsDefined(Type attributeType, Boolean inherit)
        {
            return _customAttributeProvider.IsDefined(attributeType, inherit);
        }
        public IList<Object> GetCustomAttributes(Boolean inherit)
        {
            // The inherit flag matters only on the first call; later calls return the same list
            // whatever flag they pass, and every caller shares that list instance.
            if (_customAttributes == null)
            {
                _customAttributes = new List<object>();
                _customAttributes.AddRange(_customAttributeProvider.GetCustomAttributes(inherit));
            }
            return _customAttributes;
        }
        public IList<Object> GetCustomAttributes(Type attributeType, Boolean inherit)
        {
            // Keyed by attribute type alone, so the inherit value of the first request for a type
            // decides what is returned for that type afterwards.
            if (!_typedCustomAttributesDictionary.ContainsKey(attributeType))
            {
                _typedCustomAttributesDictionary.Add(attributeType, new List<Object>());
                _typedCustomAttributesDictionary[attributeType].AddRange(_customAttributeProvider.GetCustomAttributes(attributeType, inherit));
            }
            return _typedCustomAttributesDictionary[attributeType];
        }
    }
}
