using GARDETOR.Common.Core;
using GARDETOR.Common.Core.Security;

namespace GARDETOR.Common.Core
{
    /// <summary>
    /// Access to the security managers and factory; each can be replaced.
    /// </summary>
    public interface IEnvironmentSecurity
    {
        ISecurityAccessManagerClassMember SecurityAccessManagerClassMember { get; set; }
        ISecurityFactory SecurityFactory { get; set; }
        ISecurityManagerApplication SecurityManagerApplication { get; set; }
    }
}
