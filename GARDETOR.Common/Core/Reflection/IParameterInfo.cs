/*
 * One parameter, given by its name, type and integer position, with attribute lookup.
 */
using System;

namespace GARDETOR.Common.Core.Reflection
{
    public interface IParameterInfo : ICustomAttributeProvider
    {
        String Name          { get; }
        Type ParameterType   { get; }
        Int32 Position       { get; }
    }
}
