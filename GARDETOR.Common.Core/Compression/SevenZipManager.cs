using System.Diagnostics;
using System.IO;
using System.Text;

using GARDETOR.Common.Core.FileSystem;

namespace GARDETOR.Common.Core.Compression
{
  /// <summary>
  /// Creates and extracts archives by running the 7-Zip command line program (7z.exe or 7z).
  /// The archive type follows the extension of the archive file (.zip, .7z, ...).
  /// </summary>
  internal class SevenZipManager : ICompressionManager
  {
    #region Member

    private readonly IFilePath _sevenZipExePath;

    #endregion

    /// <summary>
    /// Creates a manager that runs the given 7-Zip program.
    /// </summary>
    /// <param name="sevenZipExePath">Path of the 7-Zip command line program.</param>
    public SevenZipManager(IFilePath sevenZipExePath)
    {
      this._sevenZipExePath = sevenZipExePath;
    }

    #region ICompressionManager Members

    /// <summary>
    /// Milliseconds to wait for 7-Zip to finish; System.Threading.Timeout.Infinite (-1, the default)
    /// waits without limit.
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
      // "x" keeps the directories of the entries, "e" extracts all entries into one directory;
      // -aoa overwrites existing files.
      StringBuilder arguments = new StringBuilder();
      arguments.Append(restoreDirectoryStructure ? "x" : "e");
      arguments.Append(" ").Append(Quote(zipSourceFilePath.RawPathCorrected));
      arguments.Append(" ").Append(Quote("-o" + destinationDirectory.RawPathCorrected));
      arguments.Append(" -aoa -y");
      AppendPassword(arguments, password);

      this.Run(arguments.ToString());
    }

    public void CompressDirectory(IFilePath zipDestinationFilePath, IDirectoryPath sourceDirectory, bool includeBaseDirectoryName, bool overwrite)
    {
      CompressDirectory(zipDestinationFilePath, sourceDirectory, includeBaseDirectoryName, overwrite, null);
    }

    public void CompressDirectory(IFilePath zipDestinationFilePath, IDirectoryPath sourceDirectory, bool includeBaseDirectoryName, bool overwrite, string password)
    {
      PrepareDestination(zipDestinationFilePath, overwrite);

      // The directory itself is added with its name; its content alone is added through the
      // wildcard, which 7-Zip expands itself.
      string source = sourceDirectory.RawPathCorrected;
      if (!includeBaseDirectoryName)
      {
        source = Path.Combine(source, "*");
      }

      StringBuilder arguments = new StringBuilder();
      arguments.Append("a ").Append(Quote(zipDestinationFilePath.RawPathCorrected));
      arguments.Append(" ").Append(Quote(source));
      arguments.Append(" -y");
      AppendPassword(arguments, password);

      this.Run(arguments.ToString());
    }

    public void CompressFile(IFilePath zipDestinationFilePath, IFilePath sourceFile, bool overwrite)
    {
      CompressFile(zipDestinationFilePath, sourceFile, overwrite, null);
    }

    public void CompressFile(IFilePath zipDestinationFilePath, IFilePath sourceFile, bool overwrite, string password)
    {
      PrepareDestination(zipDestinationFilePath, overwrite);

      StringBuilder arguments = new StringBuilder();
      arguments.Append("a ").Append(Quote(zipDestinationFilePath.RawPathCorrected));
      arguments.Append(" ").Append(Quote(sourceFile.RawPathCorrected));
      arguments.Append(" -y");
      AppendPassword(arguments, password);

      this.Run(arguments.ToString());
    }

    #endregion ICompressionManager Members

    #region Implementation

    private static string Quote(string argument)
    {
      return "\"" + argument + "\"";
    }

    private static void AppendPassword(StringBuilder arguments, string password)
    {
      if (password != null)
      {
        arguments.Append(" ").Append(Quote("-p" + password));
      }
    }

    /// <summary>
    /// 7-Zip adds to an existing archive, so an existing archive is deleted if overwrite is true;
    /// otherwise an IOException is thrown.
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

    /// <summary>
    /// Runs 7-Zip and waits at most MaximumProcessWaitTime for it.
    /// </summary>
    /// <exception cref="System.TimeoutException">7-Zip did not finish in time; it is killed.</exception>
    /// <exception cref="IOException">7-Zip ended with an exit code other than 0.</exception>
    private void Run(string arguments)
    {
      ProcessStartInfo startInfo = new ProcessStartInfo(this._sevenZipExePath.RawPathCorrected, arguments);
      startInfo.UseShellExecute = false;
      startInfo.CreateNoWindow = true;
      // Standard input is redirected and closed, so 7-Zip cannot wait for an answer.
      startInfo.RedirectStandardInput = true;
      startInfo.RedirectStandardOutput = true;
      startInfo.RedirectStandardError = true;

      StringBuilder output = new StringBuilder();
      using (Process process = new Process())
      {
        process.StartInfo = startInfo;
        // Both streams are read while 7-Zip runs, so a full pipe cannot block it.
        process.OutputDataReceived += (sender, e) => { if (e.Data != null) { lock (output) { output.AppendLine(e.Data); } } };
        process.ErrorDataReceived += (sender, e) => { if (e.Data != null) { lock (output) { output.AppendLine(e.Data); } } };

        process.Start();
        process.StandardInput.Close();
        process.BeginOutputReadLine();
        process.BeginErrorReadLine();

        if (!process.WaitForExit(this.MaximumProcessWaitTime))
        {
          process.Kill();
          throw new System.TimeoutException(string.Format("7-Zip did not finish within {0} ms.", this.MaximumProcessWaitTime));
        }
        // Waits until the output has been read to the end.
        process.WaitForExit();

        if (process.ExitCode != 0)
        {
          lock (output)
          {
            throw new IOException(string.Format("7-Zip ended with exit code {0}.{1}{2}", process.ExitCode, System.Environment.NewLine, output));
          }
        }
      }
    }

    #endregion Implementation
  }
}
