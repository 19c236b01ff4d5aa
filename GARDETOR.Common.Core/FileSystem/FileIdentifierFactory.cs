/*
 * Creates file identifiers and their serializer, and every entry point returns null while the
 * authorization manager is not initialized. Create(IFilePath) reads the file's size and hashes its
 * full contents with a lazily created SHA-256 instance. It then delegates to the name, size and
 * hash overload.
 */
using System.IO;
using GARDETOR.Common.Core.Cryptography;
using GARDETOR.Common.Core.Data;
using GARDETOR.Common.Core.Licensing;
using static GARDETOR.Global.Core;

namespace GARDETOR.Common.Core.FileSystem {
  public static class FileIdentifierFactory {
    private static IAuthorizationManager _authorizationManager = AuthorizationManagerDefault;

    #region Create

    /// <summary>
    /// Produces an identifier without a hash, which the serializer stores as 32 zero bytes.
    /// </summary>
    public static IFileIdentifier Create(string fileName, long fileSize) {
      return Create(fileName, fileSize, null);
    }

    public static IFileIdentifier Create(string fileName, long fileSize, byte[] fileHash) {
      if (!_authorizationManager.Initialized) {
        return null;
      }

      return new FileIdentifier(fileName, fileSize, fileHash);
    }

    #endregion

    #region CreateSerializer

    public static ISerializer<IFileIdentifier> CreateSerializer() {
      if (!_authorizationManager.Initialized) {
        return null;
      }

      return new FileIdentifierSerializer(CultureSerialization);
    }

    #endregion

    /// <summary>
    /// Created on first use and then shared by all calls. There is no lock around the creation.
    /// </summary>
    private static IHashAlgorithm SHA256 {
      get {
        if (_sha256 == null) {
          _sha256 = Global.Core.Cryptography.HashAlgorithmFactory.Create(HashAlgorithm.SHA256);
        }

        return _sha256;
      }
    }

    private static IHashAlgorithm _sha256 = null;

    public static IFileIdentifier Create(IFilePath filePath) {
      if (!_authorizationManager.Initialized) {
        return null;
      }

      var fileInfo = Global.Core.FileSystem.FileSystemItemInfoFactory.Create(filePath);

      byte[] fileHash = null;
      // Opened for reading with ReadWrite sharing, so files that others hold open can still be
      // hashed. The position is reset to 0 so the hash covers the whole file.
      using (var fileStream = Global.Core.FileSystem.FileSystemManager.OpenFile(filePath, FileModeGI.Open, FileAccessGI.Read, FileShareGI.ReadWrite)) {
        fileStream.Position = 0;
        fileHash            = SHA256.ComputeHash(fileStream);
      }

      // The size comes from the file info read before hashing, and the name from filePath.Name.
      return Create(filePath.Name, fileInfo.Size, fileHash);
    }
  }
}
