/*
 * Holds a user name, password hash and hint that cannot change after construction; two credentials
 * are equal when their names match ignoring case under the current culture and their hashes
 * compare equal, while the hint is ignored.
 */
using System;

namespace GARDETOR.Common.Core.Security
{
    internal class UserCredentialsGeneric : IUserCredentials
    {
        public UserCredentialsGeneric(string name, string passwordHash, string passwordHint)
        {
            this.Name = name;

            // An empty or whitespace-only hash is stored as null, so "" and "  " are kept the same
            // way as no hash at all.
            if (String.IsNullOrWhiteSpace(passwordHash))
            {
                this.PasswordHash = null;
            }
            else
            {
                this.PasswordHash = passwordHash;
            }

            this.PasswordHint = passwordHint;
        }

        public string Name { get; }

        public string PasswordHash { get; }

        public string PasswordHint { get; }

        public override bool Equals(object obj)
        {
            // The base is object, so this is reference equality and the same object is equal
            // without comparing fields.
            if (base.Equals(obj))
            {
                return true;
            }

            IUserCredentials u = obj as IUserCredentials;

            if (u == null)
            {
                return false;
            }

            return ((CompareHelper.CompareStringUsingCurrentCultureIgnoreCase(this.Name, u.Name)) && (CompareHelper.CompareUsingEqualsConsideringNull(this.PasswordHash, u.PasswordHash)));
        }

        public override int GetHashCode()
        {
            // Uses a current-culture, case-insensitive hash of Name, matching the name comparison in
            // Equals. A null Name throws.
            return StringComparer.CurrentCultureIgnoreCase.GetHashCode(this.Name);
        }
    }
}
