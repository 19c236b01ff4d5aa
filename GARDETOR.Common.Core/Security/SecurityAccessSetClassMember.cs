/*
 * Holds the role needed for each named method and the roles needed for property getters and for
 * property setters.
 */
using System.Collections.Generic;

namespace GARDETOR.Common.Core.Security
{
    internal class SecurityAccessSetClassMember : ISecurityAccessSetClassMember
    {
        public SecurityAccessSetClassMember(Dictionary<string, UserRole> methodsAccessRoleDictionary, UserRole propertyGettersAccessRole, UserRole propertySettersAccessRole)
        {
            this.Methods = methodsAccessRoleDictionary;

            // A null dictionary becomes an empty one so Methods lookups never meet null; a
            // non-null dictionary is kept as passed, so the caller's later changes show through.
            if (this.Methods == null)
            {
                this.Methods = new Dictionary<string, UserRole>();
            }

            this.PropertyGetters = propertyGettersAccessRole;
            this.PropertySetters = propertySettersAccessRole;
        }

        public Dictionary<string, UserRole> Methods { get; }

        public UserRole PropertyGetters { get; }

        public UserRole PropertySetters { get; }
    }
}
