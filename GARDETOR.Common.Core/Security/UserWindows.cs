/*
 * Presents a Windows account as an IUser, taking its name from the credentials and its role from a
 * WindowsPrincipal built once in the constructor from the same identity.
 */
using System.Security.Principal;

namespace GARDETOR.Common.Core.Security
{
  internal class UserWindows : IUser, IPermissionOwner
  {
    public UserWindows(UserCredentialsWindows userCredentialsWindows)
    {
      _userCredentialsWindows = userCredentialsWindows;
      _windowsPrincipal = new WindowsPrincipal(_userCredentialsWindows._windowsIdentity);
    }

    #region IUser

    public IUserCredentials Credentials
    {
      get { return _userCredentialsWindows; }
    }

    public string Name
    {
      get { return Credentials.Name; }
    }

    /// <summary>
    /// Decided on the first read and then cached. Membership in the built-in Administrators group
    /// wins, then the built-in Users group, and otherwise None. An administrator who is also in
    /// Users is still reported as Administrator.
    /// </summary>
    public UserRole Role
    {
      get
      {
        if (_userRoleIdentified == false)
        {
          _userRoleIdentified = true;

          if (_windowsPrincipal.IsInRole(WindowsBuiltInRole.Administrator))
          {
            _userRole = UserRole.Administrator;
          }
          else if (_windowsPrincipal.IsInRole(WindowsBuiltInRole.User))
          {
            _userRole = UserRole.User;
          }
          else
          {
            _userRole = UserRole.None;
          }
        }

        return this._userRole;
      }
    }

    #endregion

    #region Private Members

    private readonly UserCredentialsWindows _userCredentialsWindows;

    private WindowsPrincipal _windowsPrincipal;
    private bool _userRoleIdentified;
    private UserRole _userRole;

    #endregion Private Members
  }
}
