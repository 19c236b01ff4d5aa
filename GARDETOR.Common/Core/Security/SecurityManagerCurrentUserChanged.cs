/*
 * Handler signature giving the security manager and its current user.
 */
namespace GARDETOR.Common.Core.Security
{
    public delegate void SecurityManagerCurrentUserChanged(ISecurityManager sender, IUser currentUser);
}
