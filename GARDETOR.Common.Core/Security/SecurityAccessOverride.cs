namespace GARDETOR.Common.Core.Security
{
    /// <summary>
    /// Puts the instance under the override set for the lifetime of this object.
    /// </summary>
    internal class SecurityAccessOverride : ISecurityAccessOverride
    {
        private ISecurityAccessControllable _securityAccessControllable;
        private SecurityAccessManagerClassMember _accessManager;

        public SecurityAccessOverride(ISecurityAccessControllable securityAccessControllable)
        {
            _securityAccessControllable = securityAccessControllable;
            // The cast yields null if the global manager is a different implementation, and the
            // next line would then throw.
            _accessManager = GARDETOR.Global.Core.Security.SecurityAccessManagerClassMember as SecurityAccessManagerClassMember;
            _accessManager.AddSecurityAccessOverride(securityAccessControllable);
        }
        /// <summary>
        /// Runs on the finalizer thread only if Dispose was never called; Dispose suppresses it, so
        /// a later override of the same instance is not removed.
        /// </summary>
        ~SecurityAccessOverride()
        {
            this.Dispose();
        }
        public ISecurityAccessControllable OverridenSecurityAccessControllable
        {
            get { return _securityAccessControllable; }
        }

        public void Dispose()
        {
            _accessManager.RemoveSecurityAccessOverride(_securityAccessControllable);
            System.GC.SuppressFinalize(this);
        }
    }
}
