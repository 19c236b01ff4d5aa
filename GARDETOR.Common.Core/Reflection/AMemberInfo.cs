/*
 * Adds the wrapped member's name on top of the attribute caching inherited from
 * ACustomAttributeProvider.
 */
using System.Reflection;
using System;

namespace GARDETOR.Common.Core.Reflection
{
    /// <summary>
    /// Part of ReflectionRessource.
    /// </summary>
    internal class AMemberInfo : ACustomAttributeProvider, IMemberInfo
    {
        private MemberInfo _memberInfo;
        public AMemberInfo(MemberInfo memberInfo) : base(memberInfo) { _memberInfo = memberInfo; }

        public String Name { get { return _memberInfo.Name; } }
    }
}
