/*
 * Answers and sets per-instance access on an ISecurityAccessControllable: whether a user may call
 * a named method, read its properties or write its properties, and which
 * ISecurityAccessSetClassMember applies to it. Each check has one form that takes an explicit
 * IUser and a CurrentUser form without one.
 */
using System;

namespace GARDETOR.Common.Core.Security
{
    public interface ISecurityAccessManagerClassMember
    {
        Boolean         HasAccessToMethod(ISecurityAccessControllable instance, String methodName, IUser user);
        Boolean         HasAccessToMethodCurrentUser(ISecurityAccessControllable instance, String methodName);
        Boolean         HasAccessToPropertyGetters(ISecurityAccessControllable instance, IUser user);
        Boolean         HasAccessToPropertyGettersCurrentUser(ISecurityAccessControllable instance);
        Boolean         HasAccessToPropertySetters(ISecurityAccessControllable instance, IUser user);
        Boolean         HasAccessToPropertySettersCurrentUser(ISecurityAccessControllable instance);

        ISecurityAccessSetClassMember GetAccess(ISecurityAccessControllable instance);
        void SetAccess(ISecurityAccessControllable instance, ISecurityAccessSetClassMember accessSetClassMember);
        /// <summary>
        /// This overload copies the access of another instance instead of taking an access set.
        /// </summary>
        void SetAccess(ISecurityAccessControllable instance, ISecurityAccessControllable instanceToCopyFrom);

        //---------------------------------------

        event SecurityAccessManagerClassMemberAccessChanged AccessChanged;
    }
}
