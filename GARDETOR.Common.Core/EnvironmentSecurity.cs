/*
 * Keeps one security access manager, one security factory and one application security manager for
 * the environment. Each is exposed through a property with lazy default creation and a plain
 * setter. The three properties are independent of each other: none reads another, and the getters
 * take no lock.
 */
using GARDETOR.Common.Core.Security;

namespace GARDETOR.Common.Core
{
    /// <summary>
    /// Creates default managers on first use; the setters can replace them, and setting null makes
    /// the next get create a new default.
    /// </summary>
    public class EnvironmentSecurity : IEnvironmentSecurity
    {
        #region Fields

        /// <summary>
        /// Each field stays null until its getter first runs or its setter is given a value.
        /// </summary>
        private ISecurityAccessManagerClassMember _accessManagerClassMember;
        private ISecurityManagerApplication _securityManagerApplication;
        private ISecurityFactory _securityFactory;

        #endregion

        #region Properties

        public ISecurityAccessManagerClassMember SecurityAccessManagerClassMember
        {
            get
            {
                if (_accessManagerClassMember == null)
                {
                    _accessManagerClassMember = new SecurityAccessManagerClassMember();
                }
                return _accessManagerClassMember;
            }
            // If a value is set before the first get, the default SecurityAccessManagerClassMember
            // is never built, and later gets return the set value.
            set { _accessManagerClassMember = value; }
        }

        public ISecurityFactory SecurityFactory
        {
            get
            {
                if (_securityFactory == null)
                {
                    _securityFactory = new SecurityFactory();
                }
                return _securityFactory;
            }
            set { _securityFactory = value; }
        }

        public ISecurityManagerApplication SecurityManagerApplication
        {
            get
            {
                if (_securityManagerApplication == null)
                {
                    _securityManagerApplication = new SecurityManagerApplication();
                }
                return _securityManagerApplication;
            }
            set { _securityManagerApplication = value; }
        }

        #endregion
    }
}
