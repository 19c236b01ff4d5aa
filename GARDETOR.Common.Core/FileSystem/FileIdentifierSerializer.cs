/*
 * Writes a file identifier as its name, a fixed 32-byte hash field and a 64-bit size, in that
 * order. Deserialize reads the fields in the same order. Reading goes through
 * FileIdentifierFactory, so it returns null while authorization is not initialized.
 */
using System.Globalization;
using System.Linq;
using GARDETOR.Common.Core.Data;

namespace GARDETOR.Common.Core.FileSystem {
  internal class FileIdentifierSerializer : ISerializer<IFileIdentifier> {
    public FileIdentifierSerializer(CultureInfo cultureInformation) {
      CultureInformation = cultureInformation;
    }

    #region ISerializer<IFileIdentifier> Members

    public CultureInfo CultureInformation {
      get;
    }

    public IFileIdentifier Deserialize(ISerializationStreamReader streamReader) {
      var fileName = streamReader.ReadString();
      // 32 bytes is the length of a SHA-256 hash; an identifier without a hash is stored as 32 zero
      // bytes.
      var fileHash = streamReader.ReadBytes(32);
      var fileSize = streamReader.ReadInt64();
      if (fileHash.All(b => b == 0)) {
        return FileIdentifierFactory.Create(fileName, fileSize);
      }

      return FileIdentifierFactory.Create(fileName, fileSize, fileHash);
    }

    public void Serialize(ISerializationStreamWriter streamWriter, IFileIdentifier objectToSerialize) {
      streamWriter.WriteString(objectToSerialize.FileName);
      // A hash must be exactly 32 bytes long, or Deserialize will read the size from the wrong
      // position.
      streamWriter.WriteBytes(objectToSerialize.FileHash ?? new byte[32]);
      streamWriter.WriteInt64(objectToSerialize.FileSize);
      streamWriter.Flush();
    }

    #endregion
  }
}
