/*
 * Supplies the application-level user list to its base security manager, loading it lazily from
 * the first .gsc file found under the common application data directory. The cached container and
 * the current user are cleared whenever the application's main assembly changes, so the next
 * access loads the list again.
 */
using GARDETOR.Common.Core.FileSystem;
using GARDETOR.Common.Core.Data;
using System.Collections.Generic;
using System.IO;

namespace GARDETOR.Common.Core.Security
{
    internal class SecurityManagerApplication : ASecurityManagerApplication
    {
        private ISecurityContainer _securityContainer;

        public SecurityManagerApplication() : base(SecurityContext.Application)
        {
            GARDETOR.Global.Core.Reflection.ApplicationMainAssemblyChanged += Reflection_ApplicationMainAssemblyChanged;
        }

        private void Reflection_ApplicationMainAssemblyChanged(IEnvironmentReflection sender, System.Reflection.Assembly newAssembly, System.Reflection.Assembly previousAssembly)
        {
            // Clearing both fields makes the next SecurityContainer access reread the file and the
            // current user be determined again.
            _currentUser = null;
            _securityContainer = null;
        }

        protected override ISecurityContainer SecurityContainer
        {
            get
            {
                if (_securityContainer == null)
                {
                    _securityContainer = this.DeserializeSecurityContainer();
                }
                return _securityContainer;
            }
        }

        private ISecurityContainer DeserializeSecurityContainer()
        {
            IDirectoryPath reflectionSearchPath = GARDETOR.Global.Core.FileSystem.PathFactory.CreateDirectoryPath(SpecialDirectoryPath.ApplicationCommonApplicationDataDirectoryPath);
            IList<IFilePath> gscFiles = GARDETOR.Global.Core.FileSystem.FileSystemManager.GetFiles(reflectionSearchPath, "*.gsc", true);

            // With no .gsc file the result is an empty container, which stays cached until the
            // next reset.
            if (gscFiles == null || gscFiles.Count == 0)
            {
                return GARDETOR.Global.Core.Security.SecurityFactory.CreateSecurityContainer();
            }

            // Only the first file in the returned list is used; any others are ignored.
            IFilePath gscFilePath = gscFiles[0];

            // Opened with OpenOrCreate and read access, passed through the Rfc2898 cryptography
            // setting as UTF-8 text, and closed when deserializing finishes or throws.
            using (Stream stream = GARDETOR.Global.Core.FileSystem.FileSystemManager.OpenFile(gscFilePath, FileModeGI.OpenOrCreate, FileAccessGI.Read, FileShareGI.Read, GARDETOR.Common.Core.Cryptography.CryptographyAlgorithm.Rfc2898, "SECURITY_FILE_KEY_PLACEHOLDER", System.Text.Encoding.UTF8))
            {
                ISerializationStreamReader streamReader = Global.Core.Data.SerializationStreamManipulatorFactory.CreateSerializationStreamReaderText(stream, System.Text.Encoding.UTF8, GARDETOR.Global.Core.CultureSerialization);
                // Parsing uses the global serialization culture; a version mismatch or malformed
                // section throws out of the SecurityContainer getter, and nothing is cached.
                return GARDETOR.Global.Core.Security.SecurityFactory.CreateSecurityContainerSerializer().Deserialize(streamReader);
            }
        }
    }
}
