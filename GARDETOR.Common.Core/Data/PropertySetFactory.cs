/*
 * Creates properties and property sets for IPropertySetFactory callers. Each creator first checks
 * the default authorization manager, which is read once when the factory is built, and returns
 * null while it isn't initialized. Besides plain and typed properties, it can build a Property<T>
 * from a generic type and parse a property set from delimited text.
 */
using System;
using GARDETOR.Common.Core.Conversion;
using GARDETOR.Common.Core.Licensing;

namespace GARDETOR.Common.Core.Data
{
    /// <summary>
    /// Factory class for PropertySet and Property objects.
    /// </summary>
    internal class PropertySetFactory : IPropertySetFactory
    {
        private IAuthorizationManager _authorizationManager = Global.Core.AuthorizationManagerDefault;

        #region IPropertySetFactory Members        

        public IProperty CreateProperty(string name)
        {
            if (_authorizationManager.Initialized == false) return null;
            return new Property(name, null);
        }

        public IProperty<T> CreateProperty<T>(string name)
        {
            if (_authorizationManager.Initialized == false) return null;
            return new Property<T>(name, default(T));
        }

        public IProperty CreatePropertyGeneric(Type genericPropertyType)
        {
            if (_authorizationManager.Initialized == false) return null;
            // The type arguments are read from the requested type first, so they carry over when
            // the type is switched from interface to class below.
            Type[] genericPropertyObjectArguments = Global.Core.Reflection.ReflectionManager.GetGenericArguments(genericPropertyType);

            // we need to switch from IProperty<T> to Property<T>
            if (genericPropertyType.AssemblyQualifiedName.Contains("Data.IProperty"))
            {
                // Replacing the interface name with the class name in the assembly-qualified name
                // turns IProperty<Double> into Property<Double> before instantiation. A type that
                // already names the class is used as it is.
                genericPropertyType = Global.Core.Reflection.ReflectionManager.GetType(genericPropertyType.AssemblyQualifiedName.Replace("Data.IProperty", "Data.Property"));
            }
            return (IProperty)Global.Core.Reflection.ReflectionManager.CreateGenericObject(genericPropertyType, genericPropertyObjectArguments);
        }

        public IProperty CreateProperty(String name, Object value, String description)
        {
            if (_authorizationManager.Initialized == false) return null;
            Property prop = new Property(name, value);
            prop.Description = description;
            return prop;
        }

        public IProperty<T> CreateProperty<T>(String name, T value, String description)
        {
            if (_authorizationManager.Initialized == false) return null;
            Property<T> prop = new Property<T>(name, value);
            prop.Description = description;
            return prop;
        }

        public IPropertySet CreatePropertySet(String name)
        {
            if (_authorizationManager.Initialized == false) return null;
            return new PropertySet(name);
        }

        public IPropertySet CreateFromJSON(string json)
        {
            if (_authorizationManager.Initialized == false) return null;
            // Once authorized, JSON input always throws NotImplementedException.
            throw new NotImplementedException();
        }

        public IPropertySet CreateFromString(string propertySetInformation, string propertyDelimiter, string valueDelimiter, string nullValue)
        {
            if (_authorizationManager.Initialized == false) return null;

            // The returned set is always named "PropertySet", and null or empty input leaves it
            // without properties.
            IPropertySet propertySet = new PropertySet("PropertySet");

            if (propertySetInformation == null)
            {
                return propertySet;
            }

            String[] propertySets = StringHelper.Split(propertySetInformation, propertyDelimiter, false);
            if (propertySets == null || propertySets.Length == 0) { return propertySet; }

            foreach (String prop in propertySets)
            {
                // Each item is split at the first value delimiter. With ";", "=" and nullValue
                // "NULL", the input "a=1;b=;c;=x" gives a=1, b=NULL and c=NULL, and "=x" is
                // skipped because it has no name. The item "d=e=f" gives d with the value "e=f".
                Int32 index = prop.IndexOf(valueDelimiter);
                if (index == 0) { continue; }

                String name; String valueStr;

                if (index < 0)
                {
                    name = prop;
                    valueStr = nullValue;
                }
                else
                {
                    if (index + valueDelimiter.Length == prop.Length)
                    {
                        name = prop.Substring(0, index);
                        valueStr = nullValue;
                    }
                    else
                    {
                        name = prop.Substring(0, index);
                        valueStr = prop.Substring(index + valueDelimiter.Length);
                    }
                }
                
                // Values stay strings. A name seen twice replaces the earlier property, because
                // PropertySet.Add replaces by name, ignoring case.
                propertySet.Add(new Property(name, valueStr));
            }

            return propertySet;
        }

        #endregion
    }
}
