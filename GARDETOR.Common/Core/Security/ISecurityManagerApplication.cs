/*
 * Manager variant in which SecurityContext becomes settable through new, with a linked GISServer
 * manager, a system-user flag and a context-changed event.
 */
using System;

namespace GARDETOR.Common.Core.Security
{
    public interface ISecurityManagerApplication : ISecurityManager
    {
        new SecurityContext SecurityContext { get; set; }
        ISecurityManager SecurityManagerGISServer { get; set; }

        Boolean IsSystemUserLoggedOn { get; }
        event SecurityManagerCurrentSecurityContextChanged CurrentSecurityContextChanged;
    }
}
