/*
 * Access set made of a dictionary with a UserRole per method name, plus one UserRole each for
 * property getters and setters.
 */
using System.Collections.Generic;

namespace GARDETOR.Common.Core.Security
{
    public interface ISecurityAccessSetClassMember
    {
        Dictionary<string, UserRole> Methods { get; }

        UserRole PropertyGetters { get; }
        UserRole PropertySetters { get; }
    }
}
