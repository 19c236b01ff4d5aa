/*
 * Opens, creates and copies images, either as an IImageFile bound to a file path and ImageFormat
 * or as an in-memory IImage.
 */
using GARDETOR.Common.Core.FileSystem;
using System.Reflection;

namespace GARDETOR.Common.Core.Media
{
    public interface IImageFactory
    {
        //---------------------------------------

        IImageFile Open(IFilePath imageFilePath);

        IImageFile Create(IFilePath destinationFilePath, IImage image, ImageFormat imageFormat);

        IImage Create(object imageRawData);
        IImage Copy(IImage toCopy);

        /// <summary>
        /// Loads an image from a resource embedded in the given assembly, named by resourceName.
        /// </summary>
        IImage Open(Assembly assembly, string resourceName);

    }
}
