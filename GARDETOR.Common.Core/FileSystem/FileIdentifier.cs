/*
 * Value object that identifies a file by name, size and an optional content hash. Two identifiers
 * are equal when their names match ignoring case, their sizes match, and their hashes are either
 * both absent or identical byte for byte.
 */
using System;
using GARDETOR.Common.Core.Data;
using GARDETOR.Common.Core.Licensing;

namespace GARDETOR.Common.Core.FileSystem {
  internal class FileIdentifier : IFileIdentifier {
    private byte[] _fileHash;
    private string _fileName;
    private long   _fileSize;

    /// <summary>
    /// Rejects names that are null, empty or whitespace only, and sizes of zero or less. The hash
    /// may be null.
    /// </summary>
    public FileIdentifier(string fileName, long fileSize, byte[] fileHash) {
      if (string.IsNullOrEmpty(fileName) || fileName.Trim().Equals("")) {
        throw new NotSupportedException("FileName must not be empty.");
      }

      if (fileSize <= 0) {
        throw new NotSupportedException("FileSize has to be greater than 0.");
      }

      _fileName = fileName;
      _fileSize = fileSize;
      _fileHash = fileHash;
    }

    #region IFileIdentifier Members

    public byte[] FileHash {
      get {
        return _fileHash;
      }
    }

    public string FileName {
      get {
        return _fileName;
      }
    }

    public long FileSize {
      get {
        return _fileSize;
      }
    }

    #endregion

    #region Overrides

    /// <summary>
    /// Both arrays must be non-null. Lengths are compared first, so the loop never indexes past the
    /// shorter array.
    /// </summary>
    private bool CompareByteArrays(byte[] array1, byte[] array2) {
      if (array1.Length != array2.Length) {
        return false;
      }

      for (var i = 0; i < array1.Length; i++) {
        if (array1[i] != array2[i]) {
          return false;
        }
      }

      return true;
    }

    public override bool Equals(object obj) {
      var other = obj as IFileIdentifier;
      if (other == null) {
        return false;
      }

      if (FileHash != null && other.FileHash != null) {
        if (!CompareByteArrays(FileHash, other.FileHash)) {
          return false;
        }
      }

      // The XOR is true when exactly one side has a hash, so a hashed identifier never equals an
      // unhashed one, even with the same name and size.
      if ((FileHash != null) ^ (other.FileHash != null)) {
        return false;
      }

      if (FileName.Equals(other.FileName, StringComparison.CurrentCultureIgnoreCase)) {
        if (FileSize.Equals(other.FileSize)) {
          return true;
        }
      }

      return false;
    }

    /// <summary>
    /// The hash code leaves out the file hash, so equal identifiers always share a hash code.
    /// Identifiers that differ only in content collide.
    /// </summary>
    public override int GetHashCode() {
      return FileName.ToUpper().GetHashCode() + FileSize.GetHashCode();
    }

    /// <summary>
    /// Produces three lines: name, size, then the Base64 hash or the word null.
    /// </summary>
    public override string ToString() {
      return string.Format("{1}{0}{2}{0}{3}", Environment.NewLine, FileName, FileSize, FileHash == null ? "null" : Convert.ToBase64String(FileHash));
    }

    #endregion
  }
}
