/*
 * Creates compression managers of two kinds: one needing the path of an external executable, one
 * needing no arguments.
 */
using GARDETOR.Common.Core;
using GARDETOR.Common.Core.FileSystem;

namespace GARDETOR.Common.Core.Compression
{
    public interface ICompressionManagerFactory
    {
        ICompressionManager CreateSevenZipManager(IFilePath sevenZipExePath);
        ICompressionManager CreateDotNetZipManager();
    }
}
