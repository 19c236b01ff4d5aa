/*
 * Holds a list of users with add, remove and replace operations, and lookups either by IUser or by
 * user name.
 */
using System;
using System.Collections.Generic;

namespace GARDETOR.Common.Core.Security
{
    public interface ISecurityContainer
    {
        List<IUser> Users { get; }

        void AddUser(IUser user);
        Boolean ContainsUser(IUser user);
        Boolean ContainsUser(String userName);
        IUser GetUser(String userName);
        void RemoveUser(IUser user);
        void ReplaceUser(IUser user);
    }
}
