/*
 * Reflected property with getter and setter method info, index parameters and a type, plus
 * GetValue and SetValue on a given object; GetValue has a second overload that takes an index.
 */
using System;
using System.Collections.Generic;

namespace GARDETOR.Common.Core.Reflection
{
    public interface IPropertyInfo : IMemberInfo, ICustomAttributeProvider
    {
        Object AuxiliaryData { get; set; }

        IList<IParameterInfo> GetIndexParameters { get; }
        IMethodInfo GetMethod { get; }

        Object GetValue(Object obj);
        Object GetValue(Object obj, Object index);

        Type PropertyType { get; }

        IMethodInfo SetMethod { get; }

        void SetValue(Object obj, Object value);
    }
}
