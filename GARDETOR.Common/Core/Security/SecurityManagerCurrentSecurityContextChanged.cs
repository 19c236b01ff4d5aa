/*
 * Handler signature giving the application security manager and its current SecurityContext.
 */
namespace GARDETOR.Common.Core.Security
{
    public delegate void SecurityManagerCurrentSecurityContextChanged(ISecurityManagerApplication sender, SecurityContext currentSecurityContext);
}
