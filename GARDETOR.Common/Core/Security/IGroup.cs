/*
 * A permission owner whose members are other permission owners; since IGroup is itself one, groups
 * can nest.
 */
using System.Collections.Generic;

namespace GARDETOR.Common.Core.Security
{
    public interface IGroup : IPermissionOwner
    {
        List<IPermissionOwner> Members { get; }
    }
}
