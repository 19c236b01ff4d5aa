/*
 * Declares wrappers that turn a stream into a GZip compressing or decompressing stream.
 */
using System.IO;

namespace GARDETOR.Common.Core.Compression
{
    public interface ICompressionHelper
    {
        Stream GetGZipCompressStream(Stream stream);
        Stream GetGZipDecompressStream(Stream stream);
    }
}
