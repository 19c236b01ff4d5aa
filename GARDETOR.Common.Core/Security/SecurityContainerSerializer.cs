/*
 * Converts a security container to and from an INI document and writes or reads that document
 * through the base IniSerializer. Writing puts a SerializationVersion entry at document level and
 * one section per user; reading checks that version, then rebuilds each user from its section
 * through the security factory and adds it to a new container.
 */
using GARDETOR.Common.Core.Data;
using GARDETOR.Common.Core.Data.Ini;

namespace GARDETOR.Common.Core.Security
{
    internal class SecurityContainerSerializer : IniSerializer, ISerializer<ISecurityContainer>, ICultureSpecific
    {
        /// <summary>
        /// Written on save and required on load; a document holding any other version is rejected
        /// with NotSupportedException.
        /// </summary>
        private const int _currentSerializationVersion = 1;

        public SecurityContainerSerializer(IIniFactory iniFactory) : base(iniFactory)
        {
        }

        public void Serialize(ISerializationStreamWriter streamWriter, ISecurityContainer objectToSerialize)
        {
            IIniDocument iniDocument = this.ConvertToIniDocument(objectToSerialize);
            base.Serialize(streamWriter, iniDocument);
        }

        /// <summary>
        /// Implemented explicitly because the base Deserialize, called on the next line, returns
        /// the raw INI document instead.
        /// </summary>
        ISecurityContainer ISerializer<ISecurityContainer>.Deserialize(ISerializationStreamReader streamReader)
        {
            IIniDocument iniDocument = this.Deserialize(streamReader);
            return this.ConvertFromIniDocument(iniDocument);
        }

        private IIniDocument ConvertToIniDocument(ISecurityContainer securityContainer)
        {
            IIniDocument iniDocument = _iniFactory.CreateIniDocument();
            // The version is formatted here and parsed on load with the INI factory's culture, so
            // both sides use the same number format.
            IIniEntry propertiesSerializationVersion = _iniFactory.CreateIniEntry("SerializationVersion", _currentSerializationVersion.ToString(_iniFactory.CultureInformation), "");
            iniDocument.Add(propertiesSerializationVersion);

            foreach (IUser u in securityContainer.Users)
            {
                // The section name is the user name. Each user is written as name, password hash,
                // hint and role.
                IIniSection userSection = _iniFactory.CreateIniSection(u.Credentials.Name, "");
                IIniEntry userNameEntry = _iniFactory.CreateIniEntry("credentialsUserName", u.Credentials.Name, "");
                IIniEntry userPWEntry = _iniFactory.CreateIniEntry("credentialsPasswordHash", u.Credentials.PasswordHash, "");
                IIniEntry userPWhintEntry = _iniFactory.CreateIniEntry("credentialsPasswordHint", u.Credentials.PasswordHint, "");
                // The role is stored as its enum member name and read back with Enum.Parse, which
                // matches names case-sensitively.
                IIniEntry userRoleEntry = _iniFactory.CreateIniEntry("credentialsRole", u.Role.ToString(), "");
                userSection.Add(userNameEntry);
                userSection.Add(userPWEntry);
                userSection.Add(userPWhintEntry);
                userSection.Add(userRoleEntry);
                iniDocument.IniSections.Add(userSection);
            }

            return iniDocument;
        }

        private ISecurityContainer ConvertFromIniDocument(IIniDocument iniDocument)
        {
            ISecurityContainer result = GARDETOR.Global.Core.Security.SecurityFactory.CreateSecurityContainer();

            int serializationVersion = GARDETOR.Common.Core.Conversion.ParseHelper.Int32Parse(iniDocument["SerializationVersion"].Value, _iniFactory.CultureInformation);

            if (serializationVersion != _currentSerializationVersion)
            {
                throw new System.NotSupportedException();
            }

            // The section name is never read back; the user name comes from the
            // credentialsUserName entry.
            foreach (IIniSection userSection in iniDocument.IniSections)
            {
                // A section without these three entries fails here; the role entry may be missing.
                string userName = userSection["credentialsUserName"].Value;
                string userPWHash = userSection["credentialsPasswordHash"].Value;
                string userPWHint = userSection["credentialsPasswordHint"].Value;
                IUserCredentials userCredentials = GARDETOR.Global.Core.Security.SecurityFactory.CreateUserCredentials(userName, userPWHash, userPWHint);
                // Each loaded user gets its stored role; a section written without one gets the
                // role of the current OS user.
                UserRole userRole = userSection.Contains("credentialsRole") ? (UserRole)System.Enum.Parse(typeof(UserRole), userSection["credentialsRole"].Value) : GARDETOR.Global.Core.Security.SecurityFactory.CurrentUserOS.Role;
                IUser user = GARDETOR.Global.Core.Security.SecurityFactory.CreateUser(userCredentials, userRole);

                result.AddUser(user);
            }

            return result;
        }
    }
}
