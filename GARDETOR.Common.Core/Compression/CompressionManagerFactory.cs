/*
 * Creates ICompressionManager implementations on demand: a DotNetZipManager that takes no
 * arguments, or a SevenZipManager bound to the executable path passed in as sevenZipExePath; each
 * call returns a new instance.
 */
using GARDETOR.Common.Core.FileSystem;



namespace GARDETOR.Common.Core.Compression
{
  /// <summary>
  /// Factory zur Erstellung einer Implementierung des Interface <see cref="ICompressionManager"/>.
  /// </summary>
  internal class CompressionManagerFactory : ICompressionManagerFactory
  {
    #region ICompressionManagerFactory Members

    public ICompressionManager CreateDotNetZipManager()
    {
      return new DotNetZipManager();
    }

    public ICompressionManager CreateSevenZipManager(IFilePath sevenZipExePath)
    {
      return new SevenZipManager(sevenZipExePath);
    }

    #endregion ICompressionManagerFactory Members
  }

}
