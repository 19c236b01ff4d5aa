/*
 * A user name with a stored password hash and a password hint.
 */
using System;

namespace GARDETOR.Common.Core.Security
{
    public interface IUserCredentials
    {
        String Name { get; }
        String PasswordHash { get; }
        String PasswordHint { get; }
    }
}
