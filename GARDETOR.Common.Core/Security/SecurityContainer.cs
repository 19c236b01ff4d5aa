/*
 * Holds the known users in a list kept sorted by name after each addition and guarded by locking
 * the list. Users hands out a copy, AddUser skips a user already present by equality, GetUser
 * finds by name, and ReplaceUser swaps the user of that name for a new one.
 */
using System;
using System.Collections.Generic;

namespace GARDETOR.Common.Core.Security
{
    internal class SecurityContainer : ISecurityContainer
    {
        private class UserSorter : IComparer<IUser>
        {
            public int Compare(IUser x, IUser y)
            {
                // Null users sort before any non-null user; names are ordered with
                // string.CompareTo, which is culture-sensitive.
                if (x == null && y == null)
                {
                    return 0;
                }
                else if (x == null)
                {
                    return -1;
                }
                else if (y == null)
                {
                    return 1;
                }
                else
                {
                    return x.Name.CompareTo(y.Name);
                }
            }
        }

        private List<IUser> _users = new List<IUser>();

        public SecurityContainer()
        {
        }

        public List<IUser> Users
        {
            get
            {
                lock (_users)
                {
                    return new List<IUser>(_users);
                }
            }
        }

        public void AddUser(IUser user)
        {
            // Presence is decided by IUser equality, not by name, so a second user with the same
            // name but a different password hash or role is added as well.
            if (!this.ContainsUser(user))
            {
                lock (_users)
                {
                    _users.Add(user);
                    _users.Sort(new UserSorter());
                }
            }
        }

        public bool ContainsUser(IUser user)
        {
            lock (_users)
            {
                return _users.Contains(user);
            }
        }

        public bool ContainsUser(string userName)
        {
            return (this.GetUser(userName) != null);
        }

        public IUser GetUser(string userName)
        {
            lock (_users)
            {
                foreach (IUser u in _users)
                {
                    // Only the query is trimmed; the match ignores case under the current culture,
                    // so " admin " finds a user named "Admin". The first match in name order is
                    // returned, and a null userName throws.
                    if (u.Name.Equals(userName.Trim(), StringComparison.CurrentCultureIgnoreCase))
                    {
                        return u;
                    }
                }
            }

            return null;
        }

        public void RemoveUser(IUser user)
        {
            if (_users.Contains(user))
            {
                lock (_users)
                {
                    _users.Remove(user);
                }
            }
        }

        public void ReplaceUser(IUser user)
        {
            // When no user has that name, GetUser returns null and nothing is removed before the
            // add.
            this.RemoveUser(this.GetUser(user.Name));
            this.AddUser(user);
        }
    }
}
