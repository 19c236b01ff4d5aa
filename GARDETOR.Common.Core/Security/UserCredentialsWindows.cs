/*
 * Exposes a WindowsIdentity as IUserCredentials: Name is the identity's name and PasswordHint is
 * empty. The identity field is internal so that UserWindows can build a WindowsPrincipal from it.
 */
using System;
using System.Security.Principal;

namespace GARDETOR.Common.Core.Security
{
  class UserCredentialsWindows : IUserCredentials
  {
    public UserCredentialsWindows(WindowsIdentity windowsIdentity)
    {
      _windowsIdentity = windowsIdentity;
    }

    #region IUserCredentials

    public string Name
    {
      get { return _windowsIdentity.Name; }
    }

    public string PasswordHash
    {
      get { throw new NotImplementedException(); }
    }

    public string PasswordHint { get; } = "";

    #endregion IUserCredentials

    internal WindowsIdentity _windowsIdentity;
  }
}
