/*
 * Decides whether the running application is authorized and remembers only a positive answer.
 */
using System;


namespace GARDETOR.Common.Core.Licensing
{
    class AuthorizationManager : IAuthorizationManager
    {
        private bool initialized = false;

        private bool CheckAuthorized()
        {
            try
            {
                // Once the check has succeeded, the reflection query is skipped.
                if (this.initialized) { return true; }
                return Global.Core.Reflection.ReflectionManager.IsAuthorizedGIApplication;
            }
            catch
            {
                return false;
            }
        }

        public bool Initialized
        {
            get
            {
                // Only true is cached, so after a false result every read of Initialized asks
                // again.
                if (!this.initialized) { this.initialized = this.CheckAuthorized(); }
                return this.initialized;
            }
        }

        public Exception CreateAuthorizationException()
        {
            return new AuthorizationException();
        }
    }
}
