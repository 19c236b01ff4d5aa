/*
 * Identifies a file by name, size and hash bytes.
 */
namespace GARDETOR.Common.Core.FileSystem {
    public interface IFileIdentifier {
        byte[] FileHash { get; }
        string FileName { get; }
        long FileSize { get; }
    }
}
