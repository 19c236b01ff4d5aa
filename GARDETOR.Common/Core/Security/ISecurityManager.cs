/*
 * Tracks the current user within a SecurityContext, logs users on by name and password, and raises
 * CurrentUserChanged; AvailableUsers goes together with the SupportsAvailableUsers flag.
 */
using System;
using System.Collections.Generic;

namespace GARDETOR.Common.Core.Security
{
    public interface ISecurityManager
    {
        List<IUser> AvailableUsers { get; }
        IUser CurrentUser { get; }
        SecurityContext SecurityContext { get; }
        Boolean SupportsAvailableUsers { get; }

        void LogOnUser(String userName, String password);        

        event SecurityManagerCurrentUserChanged CurrentUserChanged;
    }
}
