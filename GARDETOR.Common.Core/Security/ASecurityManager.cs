/*
 * Base for security managers. It holds the security context given at construction and leaves the
 * user list, the current user and log-on to subclasses. Subclasses announce a user change through
 * one event.
 */
using System.Collections.Generic;
using GARDETOR.Common.Core.Data;
using GARDETOR.Common.Core.Data.Validation;

namespace GARDETOR.Common.Core.Security
{
    public abstract class ASecurityManager : ISecurityManager
    {
        public event SecurityManagerCurrentUserChanged CurrentUserChanged;

        public abstract List<IUser> AvailableUsers { get; }

        public abstract IUser CurrentUser { get; protected set; }

        public abstract bool SupportsAvailableUsers
        {
            get;
        }

        public abstract void LogOnUser(string userName, string password);

        public SecurityContext SecurityContext { get; protected set; }

        public ASecurityManager(SecurityContext securityContext)
        {
            this.SecurityContext = securityContext;
        }

        protected void FireCurrentUserChangedEvent()
        {
            // Raised with the value CurrentUser returns at that moment, so listeners receive a
            // subclass's fallback user when nobody is logged on.
            if (this.CurrentUserChanged != null)
            {
                this.CurrentUserChanged(this, CurrentUser);
            }
        }
    }
}
