/*
 * Builds the two file operation kinds with preset flags.
 */
namespace GARDETOR.Common.Core.FileSystem {
  /// <summary>
  /// Offers factory methods to create instances of the type <see cref="IFileOperation" />
  /// </summary>
  public static class FileOperationFactory {
    public static IFileOperation CreateUseNextOpenableFileName(FileAccessGI access, FileShareGI share, bool makeNew) {
      return new FileOperationUseNextOpenableFileName(access, share, makeNew, false);
    }

    /// <summary>
    /// Always backs the file up to a .bak file next to it and then empties it, because makeNew is
    /// true.
    /// </summary>
    public static IFileOperation CreateUseNextOpenableFileNameAndBakup(FileAccessGI access, FileShareGI share) {
      return new FileOperationUseNextOpenableFileName(access, share, true, true);
    }

    /// <summary>
    /// The operation's constructor clamps int.MinValue to 0, which turns off the size threshold, so
    /// every existing file is renamed.
    /// </summary>
    public static IFileOperation CreateRenameToExtensionBak() {
      return CreateRenameToExtensionBakWhenGreater(int.MinValue);
    }

    public static IFileOperation CreateRenameToExtensionBakWhenGreater(int fileSize) {
      return new FileOperationRenameToDifferentExtension("bak", fileSize);
    }
  }
}
