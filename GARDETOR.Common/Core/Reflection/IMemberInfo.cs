/*
 * A reflected member that has a name and answers custom-attribute queries.
 */
using System;
using System.Reflection;

namespace GARDETOR.Common.Core.Reflection
{
    public interface IMemberInfo : ICustomAttributeProvider
    {
        String Name { get; }
    }
}
