/*
 * Supplies IUser objects. CurrentUserOS is built on its first read from credentials named
 * "Unknown" with the User role and then cached in _currentUserOS. CreateUser defers to
 * ASecurityFactory.
 */
namespace GARDETOR.Common.Core.Security
{
  ///<summary>
  ///  Instanziiert den <see cref="IUser">User.</see>
  ///</summary>
  internal class SecurityFactory : ASecurityFactory
  {
    #region Overrides of ASecurityFactory

    public override IUser CurrentUserOS
    {
      get
      {
        // Built once, so later reads return the same object.
        if (_currentUserOS == null)
        {
          IUserCredentials userCredentials = CreateUserCredentials("Unknown", "DEFAULT_USER_PASSWORD_PLACEHOLDER", "");

          _currentUserOS = CreateUser(userCredentials, UserRole.User);
        }

        return _currentUserOS;
      }
    }

    public override IUser CreateUser(IUserCredentials credentials, UserRole role)
    {
      return base.CreateUser(credentials, role);
    }

    #endregion

    #region Private Members

    private IUser _currentUserOS;

    #endregion
  }
}
