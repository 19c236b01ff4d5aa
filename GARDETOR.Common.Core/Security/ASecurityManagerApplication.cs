/*
 * Application-level security manager that picks the current user from the active security context.
 * An explicitly logged-on user wins; without one, the context chooses between a built-in system
 * user, the operating-system user and the user of a separate GIS server manager. Log-on looks the
 * name up in the subclass's security container and checks the password against the stored hash.
 * Changing the context raises its own event and then logs the user off, which in turn raises the
 * user-changed event.
 */
using System;
using System.Collections.Generic;
using GARDETOR.Common.Core.Data.Validation;
using GARDETOR.Common.Core.Data;
using GARDETOR.Common.Core.Resources;

namespace GARDETOR.Common.Core.Security
{
    internal abstract class ASecurityManagerApplication : ASecurityManager, ISecurityManagerApplication
    {
        protected IUser _currentUser;

        public ASecurityManagerApplication(SecurityContext securityContext)
            : base(securityContext)
        {
        }

        public override List<IUser> AvailableUsers
        {
            get
            {
                return this.SecurityContainer.Users;
            }
        }

        public override IUser CurrentUser
        {
            get
            {
                // With nobody logged on, the fallback depends on the context; for GISServer it
                // drops to the system user when that manager or its user is missing.
                if (_currentUser == null)
                {
                    switch (base.SecurityContext)
                    {
                        case SecurityContext.Application:
                            return _systemUser;

                        case SecurityContext.OS:
                            return GARDETOR.Global.Core.Security.SecurityFactory.CurrentUserOS;

                        case SecurityContext.GISServer:
                            if (SecurityManagerGISServer == null || SecurityManagerGISServer.CurrentUser == null)
                            {
                                return _systemUser;
                            }
                            return SecurityManagerGISServer.CurrentUser;

                        default:
                            throw new NotImplementedException();
                    }
                }

                return _currentUser;
            }
            protected set
            {
                // Setting null, as LogOffUser does, returns the getter to its context fallback;
                // the event fires on every set, even when the value is unchanged.
                _currentUser = value;
                this.FireCurrentUserChangedEvent();
            }
        }

        /// <summary>
        /// As a field initializer this runs before the constructor body; the system user takes its
        /// role from the operating-system user at that moment.
        /// </summary>
        IUser _systemUser = GARDETOR.Global.Core.Security.SecurityFactory.CreateUser(GARDETOR.Global.Core.Security.SecurityFactory.CreateUserCredentials("System", "<system-user-password-hash>", ""), GARDETOR.Global.Core.Security.SecurityFactory.CurrentUserOS.Role);

        protected abstract ISecurityContainer SecurityContainer
        {
            get;
        }

        public event SecurityManagerCurrentSecurityContextChanged CurrentSecurityContextChanged;

        public SecurityContext SecurityContext
        {
            get
            {
                return base.SecurityContext;
            }
            set
            {
                // When the value is the same, no event fires and no log-off happens.
                if (base.SecurityContext == value)
                {
                    return;
                }

                base.SecurityContext = value;

                if (this.CurrentSecurityContextChanged != null)
                {
                    this.CurrentSecurityContextChanged(this, value);
                }

                // Runs after the context event, so CurrentUserChanged listeners already see the
                // new context and its fallback user.
                this.LogOffUser();
            }
        }

        public ISecurityManager SecurityManagerGISServer { get; set; }

        public override bool SupportsAvailableUsers
        {
            get
            {
                return true;
            }
        }

        public bool IsSystemUserLoggedOn
        {
            get
            {
                // Also true when nobody is logged on and the context falls back to the system
                // user.
                return this._systemUser.Equals(CurrentUser);
            }
        }

        public override void LogOnUser(string userName, string userPassword)
        {
            IUser user = this.SecurityContainer.GetUser(userName);

            if (user == null)
            {
                throw new System.UnauthorizedAccessException(GARDETOR.Common.Core.Resources.Exceptions.SecurityManagerLogonUnknownUser);
            }

            // Both failures throw UnauthorizedAccessException with different messages, and
            // CurrentUser stays unchanged.
            if (GARDETOR.Global.Core.Cryptography.CryptographyManager.ComparePasswordWithHash(userPassword, user.Credentials.PasswordHash) == false)
            {
                throw new System.UnauthorizedAccessException(GARDETOR.Common.Core.Resources.Exceptions.SecurityManagerLogonIncorrectPassword);
            }

            this.CurrentUser = user;
        }

        private void LogOffUser()
        {
            this.CurrentUser = null;
        }
    }
}
