using GARDETOR.Common.Core.FileSystem;
using System;

namespace GARDETOR.Common.Core.Media
{
    /// <summary>
    /// Repräsentiert die abstrakte Implementierung der <see cref="IImageFile"/>-Schnittstelle.
    /// </summary>
    abstract class AImageFile : IImageFile
    {
        /// <summary>
        /// Erstellt eine neue Instanz der <see cref="AImageFile"/>-Klasse.
        /// </summary>
        /// <param name="imagePath">Pfad zur Bilddatei.</param>
        public AImageFile(IFilePath imagePath)
        {
            FilePath = imagePath;
            // The format is taken from the file extension, so a file whose extension is not
            // supported throws before any loading is attempted.
            ImageFormat = ImageHelper.ExtractImageFormat(imagePath);

            try
            {
                Image = this.GetImage(imagePath);
            }
            catch (Exception ex)
            {
                // Loading errors are wrapped in an exception whose message contains the path; the
                // original exception is kept as the inner exception.
                throw new Exception(string.Format(Resources.Exceptions.FileSystemImageFileOpenError, imagePath), ex);
            }
        }

        /// <summary>
        /// Liefert den Pfad zur Bilddatei zurück.
        /// </summary>
        public IFilePath FilePath { get; }

        /// <summary>
        /// Liefert das GARDETOR-Bild zurück.
        /// </summary>
        public IImage Image { get; }

        /// <summary>
        /// Liefert das Bildformat zurück.
        /// </summary>
        public ImageFormat ImageFormat { get; }

        protected abstract IImage GetImage(IFilePath imagePath);
    }
}
