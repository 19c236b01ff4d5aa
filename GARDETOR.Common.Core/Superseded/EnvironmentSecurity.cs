/*
 * Holds the security access manager and the security factory. Each is created as a default
 * instance on first read unless one was set before, and either can be replaced through its setter.
 */
namespace GARDETOR.Common.Core
{
    internal class EnvironmentSecurity : IEnvironmentSecurity
    {
        #region Properties

        private GARDETOR.Common.Core.Security.ISecurityAccessManagerClassMember _accessManagerClassMember;
        public GARDETOR.Common.Core.Security.ISecurityAccessManagerClassMember SecurityAccessManagerClassMember
        {
            get
            {
                // Setting the property to null makes the next read create a fresh default
                // instance.
                if (this._accessManagerClassMember == null)
                {
                    this._accessManagerClassMember = new GARDETOR.Common.Core.Security.SecurityAccessManagerClassMember();
                }
                return this._accessManagerClassMember;
            }
            set
            {
                this._accessManagerClassMember = value;
            }
        }

        private GARDETOR.Common.Core.Security.ISecurityFactory _securityFactory;
        public GARDETOR.Common.Core.Security.ISecurityFactory SecurityFactory
        {
            get
            {
                // Created on first read in the same way, so setting null here also yields a new
                // default instance.
                if (this._securityFactory == null)
                {
                    this._securityFactory = new GARDETOR.Common.Core.Security.SecurityFactory();
                }
                return this._securityFactory;
            }
            set
            {
                this._securityFactory = value;
            }
        }

        #endregion
    }
}
