/*
 * An object under access control that exposes an Object ID for the access manager and an
 * AccessChanged event carrying an ISecurityAccessSetClassMember.
 */
using System;

namespace GARDETOR.Common.Core.Security
{
    public interface ISecurityAccessControllable
    {
        Object SecurityAccessManagerID { get; }

        //---------------------------------------

        event SecurityAccessControllableAccessChanged AccessChanged;
    }
}
