/*
 * Pairs credentials with a role; two users are equal only when both their credentials and their
 * roles are equal.
 */
namespace GARDETOR.Common.Core.Security
{
    internal class UserGeneric : IUser
    {
        public UserGeneric(IUserCredentials userCredentials, UserRole userRole)
        {
            _userCredentials = userCredentials;
            _userRole = userRole;
        }

        private IUserCredentials _userCredentials;

        public IUserCredentials Credentials
        {
            get { return _userCredentials; }
        }

        public string Name
        {
            // Name comes from the credentials, so name sorting and lookup in the container follow
            // the credentials name.
            get { return this.Credentials.Name; }
        }

        private UserRole _userRole;

        public UserRole Role
        {
            get { return _userRole; }
        }

        public override bool Equals(object obj)
        {
            if (base.Equals(obj))
            {
                return true;
            }

            IUser u = obj as IUser;

            if (u == null)
            {
                return false;
            }

            if (this.Credentials.Equals(u.Credentials))
            {
                return this.Role.Equals(u.Role);
            }
            else
            {
                return false;
            }
        }

        public override int GetHashCode()
        {
            // Hashes only the credentials; equal users always have equal credentials, so they hash
            // alike even though the role is left out.
            return this.Credentials.GetHashCode();
        }
    }
}
