/*
 * Handler signature for the manager's AccessChanged event, naming the manager, the affected
 * instance and its access set.
 */
namespace GARDETOR.Common.Core.Security
{
    public delegate void SecurityAccessManagerClassMemberAccessChanged(ISecurityAccessManagerClassMember sender, ISecurityAccessControllable securityAccessControllable, ISecurityAccessSetClassMember accessSetClassMember);
}
