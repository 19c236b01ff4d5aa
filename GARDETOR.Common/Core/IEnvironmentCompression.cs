/*
 * Environment section exposing a GZip stream helper and a compression manager factory.
 */
using GARDETOR.Common.Core;
using GARDETOR.Common.Core.Compression;

namespace GARDETOR.Common.Core
{
    public interface IEnvironmentCompression
    {
        ICompressionHelper CompressionHelper { get; }
        ICompressionManagerFactory CompressionManagerFactory { get; }
    }
}
