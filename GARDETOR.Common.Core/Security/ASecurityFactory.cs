/*
 * Builds the security objects the application uses: access sets for class members, access
 * overrides, containers and their serializer, users and credentials. Each Create method returns a
 * new instance. The default access set is made once on first read and then shared. The current
 * application user is read from the global application security manager, and the operating-system
 * user is left to subclasses.
 */
using System;
using GARDETOR.Common.Core.Data;

namespace GARDETOR.Common.Core.Security
{
    public abstract class ASecurityFactory : ISecurityFactory
    {
        #region Fields

        private ISecurityAccessSetClassMember _defaultAccessSetClassMember;

        #endregion 

        #region Implementation of ISecurityFactory

        /// <summary>
        /// Created on first read with no methods and default getter and setter roles; every later
        /// read returns that same instance.
        /// </summary>
        public ISecurityAccessSetClassMember DefaultSecurityAccessSetClassMember
        {
            get
            {
                if (_defaultAccessSetClassMember == null)
                {
                    _defaultAccessSetClassMember = new SecurityAccessSetClassMember(null, default(UserRole), default(UserRole));
                }

                return _defaultAccessSetClassMember;
            }
        }

        public abstract IUser CurrentUserOS { get; }

        public IUser CurrentUser
        {
            get
            {
                // Nothing is stored here: each read goes to the global application security
                // manager, so it follows the log-on, log-off and context changes made there.
                return GARDETOR.Global.Core.Security.SecurityManagerApplication.CurrentUser;
            }
        }

        public ISecurityAccessOverride CreateSecurityAccessOverride(ISecurityAccessControllable securityAccessControllable)
        {
            ISecurityAccessOverride securityAccessOverride = new SecurityAccessOverride(securityAccessControllable);

            return securityAccessOverride;
        }

        public ISecurityAccessSetClassMember CreateSecurityAccessSetClassMember(GARDETOR.Common.Core.Security.UserRole propertyGetterRole, GARDETOR.Common.Core.Security.UserRole propertySetterRole)
        {
            ISecurityAccessSetClassMember securityAccessSetClassMember = new SecurityAccessSetClassMember(null, propertyGetterRole, propertySetterRole);

            return securityAccessSetClassMember;
        }

        public ISecurityAccessSetClassMember CreateSecurityAccessSetClassMember(ISecurityAccessSetClassMember accessSetClassMemberToCopy)
        {
            // The new set is built from the source's methods, getters and setters; a null source
            // throws before anything is built.
            ISecurityAccessSetClassMember securityAccessSetClassMember = new SecurityAccessSetClassMember(accessSetClassMemberToCopy.Methods, accessSetClassMemberToCopy.PropertyGetters, accessSetClassMemberToCopy.PropertySetters);

            return securityAccessSetClassMember;
        }

        public ISecurityContainer CreateSecurityContainer()
        {
            ISecurityContainer securityContainer = new SecurityContainer();

            return securityContainer;
        }

        public GARDETOR.Common.Core.Data.ISerializer<ISecurityContainer> CreateSecurityContainerSerializer()
        {
            // The serializer is given the INI factory registered for the global serialization
            // culture.
            ISerializer<ISecurityContainer> securityContainerSerializer = new SecurityContainerSerializer(GARDETOR.Global.Core.Data.IniFactoryProvider[GARDETOR.Global.Core.CultureSerialization]);

            return securityContainerSerializer;
        }

        public virtual IUser CreateUser(IUserCredentials credentials, UserRole role)
        {
            IUser user = new UserGeneric(credentials, role);

            return user;
        }

        public IUserCredentials CreateUserCredentials(string name, string passwordHash, string passwordHint)
        {
            // Only the name is trimmed, so "  admin " becomes "admin"; hash and hint are kept as
            // given, and a null name throws.
            IUserCredentials credentials = new UserCredentialsGeneric(name.Trim(), passwordHash, passwordHint);

            return credentials;
        }

        #endregion
    }
}
