using System;
using System.Windows.Interop;
using System.Windows.Media.Imaging;

using GARDETOR.Common.Core.FileSystem;
using SDP = System.Drawing;
using SDPI = System.Drawing.Imaging;

namespace GARDETOR.Common.Core.Media
{
    /// <summary>
    /// Hilfsklasse für Bilder.
    /// </summary>
    public static class ImageHelper
    {
        /// <summary>
        /// Wandelt System.Drawing.Imaging.ImageFormat zu GARDETOR ImageFormat um.
        /// </summary>
        /// <param name="imageFormat">System.Drawing.Imaging.ImageFormat.</param>
        /// <returns>GARDETOR ImageFormat.</returns>
        public static ImageFormat ConvertImageFormat(SDPI.ImageFormat imageFormat)
        {
            if (imageFormat.Guid.Equals(SDPI.ImageFormat.Bmp.Guid))
                return ImageFormat.Bitmap;
            else if (imageFormat.Guid.Equals(SDPI.ImageFormat.Jpeg.Guid))
                return ImageFormat.JPEG;
            else if (imageFormat.Guid.Equals(SDPI.ImageFormat.Png.Guid))
                return ImageFormat.PNG;
            else
                throw new NotImplementedException();
        }

        /// <summary>
        /// Wandelt GARDETOR ImageFormat zu System.Drawing.Imaging.ImageFormat um.
        /// </summary>
        /// <param name="imageFormat">GARDETOR ImageFormat.</param>
        /// <returns>System.Drawing.Imaging.ImageFormat.</returns>
        public static SDPI.ImageFormat ConvertImageFormat(ImageFormat imageFormat)
        {
            switch (imageFormat)
            {
                case ImageFormat.Bitmap:
                    return SDPI.ImageFormat.Bmp;
                case ImageFormat.JPEG:
                    return SDPI.ImageFormat.Jpeg;
                case ImageFormat.PNG:
                    return SDPI.ImageFormat.Png;
                default:
                    throw new NotImplementedException();
            }
        }

        /// <summary>
        /// Extrahiert das Bildformat anhand des Pfades zur Bilddatei.
        /// </summary>
        /// <param name="filePath">Pfad zur Bilddatei.</param>
        /// <returns>GARDETOR ImageFormat.</returns>
        public static ImageFormat ExtractImageFormat(IFilePath filePath)
        {
            // The comparison ignores case; any extension other than bmp, jpg, jpeg or png throws.
            string ext = filePath.NameExtension.ToLower();

            if (ext == ".bmp")
                return ImageFormat.Bitmap;
            else if (ext == ".jpeg" || ext == ".jpg")
                return ImageFormat.JPEG;
            else if (ext == ".png")
                return ImageFormat.PNG;
            else
                throw new NotImplementedException();
        }

        /// <summary>
        /// Korrigiert den Endung des Dateinamens im Pfad.
        /// </summary>
        /// <param name="filePath">Korrigierter Pfad.</param>
        /// <param name="imageFormat">Bildformat.</param>
        /// <returns>Pfad mit passender Dateiendung.</returns>
        public static IFilePath CorrectImagePathExtension(IFilePath filePath, Media.ImageFormat imageFormat)
        {
            string fileNameExtension = filePath.NameExtension;

            switch (imageFormat)
            {
                case ImageFormat.Bitmap:
                    // This comparison is case-sensitive, so ".BMP" is replaced by ".bmp".
                    if (fileNameExtension != ".bmp")
                        fileNameExtension = ".bmp";
                    break;
                case ImageFormat.JPEG:
                    // An existing ".jpeg" is kept and any other extension becomes ".jpg".
                    if ((fileNameExtension != ".jpeg") && (fileNameExtension != ".jpg"))
                        fileNameExtension = ".jpg";
                    break;
                case ImageFormat.PNG:
                    if (fileNameExtension != ".png")
                        fileNameExtension = ".png";
                    break;

                default:
                    throw new NotImplementedException();
            }
            return filePath.ParentDirectoryPath.AppendFilePath(filePath.NameWithoutExtension + fileNameExtension);
        }

        /// <summary>
        /// Löscht das HBitMap.
        /// </summary>
        /// <param name="hBitmapObject">Handle auf das Objekt.</param>
        /// <returns>True, wenn erfolgreich ansonsten False.</returns>
        public static bool DeleteHBitmap(IntPtr hBitmapObject)
        {
            return APIWin32.DeleteObject(hBitmapObject);
        }

        /// <summary>
        /// Wandelt ein GARDETOR Bild in ein System.Drawing.Bitmap um.
        /// </summary>
        /// <param name="image">GARDETOR Bild.</param>
        /// <returns>System.Drawing.Bitmap.</returns>
        public static SDP.Bitmap ConvertToBitMap(IImage image)
        {
            ImageWindows imageWindows = image as ImageWindows;

            if (imageWindows == null) return null;

            return imageWindows.Image as SDP.Bitmap;
        }

        /// <summary>
        /// Erstellt eine BitmapSource anhand von einem System.Drawing.Bitmap-Objekt.
        /// </summary>
        /// <param name="bitmap">Bitmap.</param>
        /// <returns><see cref="BitmapSource"/>.</returns>
        public static BitmapSource GetBitmapSource(SDP.Bitmap bitmap)
        {
            // GetHbitmap creates an unmanaged GDI object that the garbage collector does not free,
            // so the finally block always deletes it, even if the conversion fails.
            var hBitmap = bitmap.GetHbitmap();
            try
            {
                var sizeOptions = BitmapSizeOptions.FromWidthAndHeight(bitmap.Width, bitmap.Height);

                // The WPF source gets its own copy of the pixels, which is why the handle can be
                // deleted straight after the call.
                return Imaging.CreateBitmapSourceFromHBitmap(
                    hBitmap, IntPtr.Zero, System.Windows.Int32Rect.Empty, sizeOptions);
            }
            finally
            {
                DeleteHBitmap(hBitmap);
            }
        }
    }
}
