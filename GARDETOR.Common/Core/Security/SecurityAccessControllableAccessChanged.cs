/*
 * Handler signature for ISecurityAccessControllable.AccessChanged, giving the sender and its
 * access set.
 */
namespace GARDETOR.Common.Core.Security
{
    public delegate void SecurityAccessControllableAccessChanged(ISecurityAccessControllable sender, ISecurityAccessSetClassMember accessSetClassMember);
}
