/*
 * Factory for security objects: users and their credentials, access sets built from getter and
 * setter roles or copied from another set, containers with a serializer, and access overrides. It
 * also exposes the operating-system user and a default access set.
 */
using GARDETOR.Common.Core.Data;
using System;

namespace GARDETOR.Common.Core.Security
{
    public interface ISecurityFactory
    {
        IUser CurrentUserOS { get; }
        ISecurityAccessSetClassMember DefaultSecurityAccessSetClassMember { get; }

        ISecurityAccessOverride CreateSecurityAccessOverride(ISecurityAccessControllable securityAccessControllable);
        ISecurityAccessSetClassMember CreateSecurityAccessSetClassMember(UserRole propertyGetterRole, UserRole propertySetterRole);
        ISecurityAccessSetClassMember CreateSecurityAccessSetClassMember(ISecurityAccessSetClassMember accessSetClassMemberToCopy);
        ISecurityContainer CreateSecurityContainer();
        ISerializer<ISecurityContainer> CreateSecurityContainerSerializer();
        IUser CreateUser(IUserCredentials credentials, UserRole role);
        IUserCredentials CreateUserCredentials(String name, String passwordHash, String passwordHint);
    }
}
