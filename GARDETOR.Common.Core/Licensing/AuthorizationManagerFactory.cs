/*
 * Creates a fresh AuthorizationManager per call, so cached authorization state is not shared.
 */
namespace GARDETOR.Common.Core.Licensing
{
    class AuthorizationManagerFactory : IAuthorizationManagerFactory
    {
        public IAuthorizationManager Create()
        {
            return new AuthorizationManager();
        }
    }
}
