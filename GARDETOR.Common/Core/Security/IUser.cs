/*
 * A permission owner with credentials and one UserRole.
 */
namespace GARDETOR.Common.Core.Security
{
    public interface IUser : IPermissionOwner
    {
        IUserCredentials Credentials { get; }
        UserRole Role { get; }
    }
}
