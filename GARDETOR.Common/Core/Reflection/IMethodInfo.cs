/*
 * Reflected method that exposes its parameter list, flags for abstract, public and private, the
 * IsOverwritting flag, and attribute lookup.
 */
using System.Collections.Generic;

namespace GARDETOR.Common.Core.Reflection
{
    public interface IMethodInfo : IMemberInfo, ICustomAttributeProvider
    {
        IList<IParameterInfo> GetParameters();

        bool IsAbstract { get; }
        bool IsOverwritting { get; }
        bool IsPublic { get; }
        bool IsPrivate { get; }
    }
}
