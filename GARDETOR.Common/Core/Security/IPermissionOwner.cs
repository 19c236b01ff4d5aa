/*
 * Named base shared by IUser and IGroup.
 */
using System;

namespace GARDETOR.Common.Core.Security
{
    public interface IPermissionOwner
    {
        String Name { get; }
    }
}
