/*
 * Attribute lookup that returns lists of attribute objects, either all of them or those of one
 * type, and checks whether a type is defined, each call taking an inherit switch.
 */
using System;
using System.Collections.Generic;

namespace GARDETOR.Common.Core.Reflection
{
    public interface ICustomAttributeProvider
    {
        IList<Object> GetCustomAttributes(Boolean inherit);
        IList<Object> GetCustomAttributes(Type attributeType, Boolean inherit);
        Boolean IsDefined(Type attributeType, Boolean inherit);
    }
}
