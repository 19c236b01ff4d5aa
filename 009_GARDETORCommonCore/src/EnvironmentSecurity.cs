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

        private ISecurityAccessManagerClassMember _accessManagerClassMember;
        private ISecurityManagerApplication _securityManagerApplication;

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
            set { _accessManagerClassMember = value; }
        }

        /// <summary>
        /// Has no default and stays null until something assigns it.
        /// </summary>
        public ISecurityFactory SecurityFactory { get; set; }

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
