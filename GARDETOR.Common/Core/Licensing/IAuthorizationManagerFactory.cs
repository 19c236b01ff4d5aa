/*
 * Creates authorization manager instances with a parameterless call.
 */
namespace GARDETOR.Common.Core.Licensing {
	public interface IAuthorizationManagerFactory {
		IAuthorizationManager Create();
	}
}
