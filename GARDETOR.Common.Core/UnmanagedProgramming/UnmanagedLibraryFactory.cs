using System.IO;

using GARDETOR.Common.Core.FileSystem;

namespace GARDETOR.Common.Core.UnmanagedProgramming
{
  /// <summary>
  /// Loads native libraries, optionally only after checking that the file is the expected one.
  /// </summary>
  internal static class UnmanagedLibraryFactory
  {
    /// <summary>
    /// Loads the library at the given path.
    /// </summary>
    public static IUnmanagedLibrary Create(IFilePath filePath)
    {
      return new UnmanagedLibrary(filePath);
    }

    /// <summary>
    /// Loads the library at the given path if the file matches the identifier (name, size and
    /// hash, see <see cref="FileIdentifierFactory.Create(IFilePath)"/>).
    /// </summary>
    /// <exception cref="FileLoadException">The file does not match the identifier.</exception>
    public static IUnmanagedLibrary Create(IFilePath filePath, IFileIdentifier fileIdentifier)
    {
      // The identifier is checked before loading, so a foreign library never runs its load code.
      // The factory returns null when the authorization manager refuses; that counts as no match.
      IFileIdentifier fileIdentifierOfFile = FileIdentifierFactory.Create(filePath);
      if (fileIdentifierOfFile == null || !fileIdentifierOfFile.Equals(fileIdentifier))
      {
        throw new FileLoadException("The library file does not match its file identifier.", filePath.RawPathCorrected);
      }
      return new UnmanagedLibrary(filePath);
    }
  }
}
