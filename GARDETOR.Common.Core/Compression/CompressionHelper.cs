/*
 * Wraps a given stream in a GZipStream for compressing at optimal level or for decompressing;
 * leaveOpen is false, so disposing the wrapper also disposes the wrapped stream.
 */
using System.IO;
using System.IO.Compression;

using GARDETOR.Common.Core.Logging;



namespace GARDETOR.Common.Core.Compression
{

  internal class CompressionHelper : ICompressionHelper
  {
    #region ICompressionHelper Members

    public Stream GetGZipCompressStream(Stream stream)
    {
      return new GZipStream(stream, CompressionLevel.Optimal, false);
    }

    public Stream GetGZipDecompressStream(Stream stream)
    {
      return new GZipStream(stream, CompressionMode.Decompress, false);
    }

    #endregion ICompressionHelper Members
  }
}
