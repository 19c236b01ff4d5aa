namespace GARDETOR.Common.Core.Licensing
{
    /// <summary>
    /// Raised when a call is refused because the caller is not authorized.
    /// </summary>
    public interface IAuthorizationException
    {
    }
}
