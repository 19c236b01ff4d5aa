using System.IO;

using Ionic.Zip;

using GARDETOR.Common.Core.FileSystem;

namespace GARDETOR.Common.Core.Compression
{
  /// <summary>
  /// Creates and extracts zip archives in process with the DotNetZip library (Ionic.Zip).
  /// A password encrypts the entries with the traditional zip encryption.
  /// </summary>
  internal class DotNetZipManager : ICompressionManager
  {
    #region ICompressionManager Members

    /// <summary>
    /// Not used: DotNetZip runs in process and starts no external process.
    /// </summary>
    public int MaximumProcessWaitTime { get; set; } = System.Threading.Timeout.Infinite;

    public void ExtractArchive(IFilePath zipSourceFilePath, IDirectoryPath destinationDirectory, bool restoreDirectoryStructure)
    {
      ExtractArchive(zipSourceFilePath, destinationDirectory, restoreDirectoryStructure, null);
    }

    /// <summary>
    /// Existing files in the destination directory are overwritten.
    /// </summary>
    public void ExtractArchive(IFilePath zipSourceFilePath, IDirectoryPath destinationDirectory, bool restoreDirectoryStructure, string password)
    {
      using (ZipFile zipFile = ZipFile.Read(zipSourceFilePath.RawPathCorrected))
      {
        if (password != null)
        {
          zipFile.Password = password;
        }
        zipFile.FlattenFoldersOnExtract = !restoreDirectoryStructure;
        zipFile.ExtractAll(destinationDirectory.RawPathCorrected, ExtractExistingFileAction.OverwriteSilently);
      }
    }

    public void CompressDirectory(IFilePath zipDestinationFilePath, IDirectoryPath sourceDirectory, bool includeBaseDirectoryName, bool overwrite)
    {
      CompressDirectory(zipDestinationFilePath, sourceDirectory, includeBaseDirectoryName, overwrite, null);
    }

    public void CompressDirectory(IFilePath zipDestinationFilePath, IDirectoryPath sourceDirectory, bool includeBaseDirectoryName, bool overwrite, string password)
    {
      PrepareDestination(zipDestinationFilePath, overwrite);

      using (ZipFile zipFile = new ZipFile())
      {
        if (password != null)
        {
          zipFile.Password = password;
        }
        // The directory's content goes to the archive root, or below a folder of the directory's name.
        zipFile.AddDirectory(sourceDirectory.RawPathCorrected, includeBaseDirectoryName ? ((IPath)sourceDirectory).Name : "");
        zipFile.Save(zipDestinationFilePath.RawPathCorrected);
      }
    }

    public void CompressFile(IFilePath zipDestinationFilePath, IFilePath sourceFile, bool overwrite)
    {
      CompressFile(zipDestinationFilePath, sourceFile, overwrite, null);
    }

    public void CompressFile(IFilePath zipDestinationFilePath, IFilePath sourceFile, bool overwrite, string password)
    {
      PrepareDestination(zipDestinationFilePath, overwrite);

      using (ZipFile zipFile = new ZipFile())
      {
        if (password != null)
        {
          zipFile.Password = password;
        }
        // The file goes to the archive root.
        zipFile.AddFile(sourceFile.RawPathCorrected, "");
        zipFile.Save(zipDestinationFilePath.RawPathCorrected);
      }
    }

    #endregion ICompressionManager Members

    /// <summary>
    /// An existing archive is deleted if overwrite is true; otherwise an IOException is thrown.
    /// </summary>
    private static void PrepareDestination(IFilePath zipDestinationFilePath, bool overwrite)
    {
      if (!File.Exists(zipDestinationFilePath.RawPathCorrected))
      {
        return;
      }
      if (!overwrite)
      {
        throw new IOException(string.Format("The file '{0}' already exists.", zipDestinationFilePath.RawPathCorrected));
      }
      File.Delete(zipDestinationFilePath.RawPathCorrected);
    }
  }
}
