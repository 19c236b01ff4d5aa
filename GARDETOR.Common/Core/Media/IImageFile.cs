/*
 * Pairs an IImage with the file path and ImageFormat it is stored under.
 */
using GARDETOR.Common.Core.FileSystem;

namespace GARDETOR.Common.Core.Media
{
    public interface IImageFile
    {
        IFilePath   FilePath     { get; }
        ImageFormat ImageFormat  { get; }
        IImage      Image        { get; }
    }
}
