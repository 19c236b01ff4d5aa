using System;
using System.Drawing;
using System.Reflection;

using GARDETOR.Common.Core.FileSystem;

namespace GARDETOR.Common.Core.Media
{
    /// <summary>
    /// Repräsentiert eine Fabrik, die Instanzen der <see cref="IImage"/>-Klasse erzeugt.
    /// </summary>
    class ImageFactory : IImageFactory
    {
        #region IImageFactory Members

        /// <summary>
        /// Erstellt ein GARDETOR-Bild anhand von Rohdaten.
        /// </summary>
        /// <param name="imageRawData">Bilddaten.</param>
        /// <returns>GARDETOR-Bild.</returns>
        public IImage Create(object imageRawData)
        {
            Image imageData = imageRawData as Image;

            // Only System.Drawing.Image instances are accepted; anything else throws
            // ArgumentException.
            if (!(imageRawData is Image))
                throw new ArgumentException("imageRawData nicht vom Typ Image");

            return new ImageWindows(imageData);
        }

        /// <summary>
        /// Erstellt eine neue Bildkopie.
        /// </summary>
        /// <param name="toCopy">Bild welches kopiert werden soll.</param>
        /// <returns>Kopie von <paramref name="toCopy"/>.</returns>
        public IImage Copy(IImage toCopy)
        {
            ImageWindows image = toCopy as ImageWindows;

            if (!(toCopy is ImageWindows))
                throw new ArgumentException("Es kann nur eine Kopie vom toCopy Typ ImageWindows erstellt werden.");

            // Clone gives an independent bitmap, so the copy does not share image data with the
            // source.
            return new ImageWindows((Image)image.Image.Clone());
        }

        /// <summary>
        /// Erstellt ein GARDETOR-Bild anhand von einer Resourcendatei.
        /// </summary>
        /// <param name="assembly">Assembly.</param>
        /// <param name="resourceName">Name der Resource.</param>
        /// <returns>GARDETOR-Bild.</returns>
        public IImage Open(Assembly assembly, string resourceName)
        {
            // The resource name must match exactly; a resource that cannot be found leaves the
            // Bitmap constructor with a null stream.
            Image image = new Bitmap(assembly.GetManifestResourceStream(resourceName));
            return new ImageWindows(image);
        }

        /// <summary>
        /// Erstellt ein GARDETOR-Bild in einer Datei anhand von einem System.Drawing.Image.
        /// </summary>
        /// <param name="destinationFilePath">Pfad zur Bilddatei.</param>
        /// <param name="image">GARDETOR-Bild.</param>
        /// <param name="imageFormat">Bildformat.</param>
        /// <returns>GARDETOR-Bild Datei.</returns>
        public IImageFile Create(IFilePath destinationFilePath, IImage image, Media.ImageFormat imageFormat)
        {
            ImageWindows imageWindows = image as ImageWindows;

            if (!(image is ImageWindows))
                throw new ArgumentException("image ist nicht vom Typ IImageWindows");

            // The extension is made to match the format before saving, for example "a.png" saved
            // as JPEG becomes "a.jpg".
            IFilePath imgPath = ImageHelper.CorrectImagePathExtension(destinationFilePath, imageFormat);

            if (!imgPath.ParentDirectoryPath.IsExisting)
                Global.Core.FileSystem.FileSystemManager.CreateDirectory(imgPath.ParentDirectoryPath);

            // The file is reopened from disk after saving, so the object returned reflects what
            // was actually written.
            imageWindows.Image.Save(imgPath.RawPathCorrected, ImageHelper.ConvertImageFormat(imageFormat));

            return Open(imgPath);
        }

        /// <summary>
        /// Erstellt ein GARDETOR-Bild anhand von einer Bilddatei.
        /// </summary>
        /// <param name="filePath">Pfad zur Bilddatei.</param>
        /// <returns>GARDETOR-Bilddatei.</returns>
        public IImageFile Open(IFilePath filePath)
        {
            return new ImageFileWindows(filePath);
        }

        #endregion
    }

    /// <summary>
    /// Repräsentiert eine Implementierung der <see cref="AImageFile"/>-Klasse. (Für Windows)
    /// </summary>
    class ImageFileWindows : AImageFile
    {
        /// <summary>
        /// Erstellt eine neue Instanz der <see cref="ImageFileWindows"/> Klasse.
        /// </summary>
        /// <param name="imagePath">Pfad zur Bilddatei.</param>
        public ImageFileWindows(IFilePath imagePath)
            : base(imagePath)
        {
        }

        protected override IImage GetImage(IFilePath imagePath)
        {
            // The Bitmap loaded from the file keeps the file locked while it is alive; copying it
            // and then disposing the original releases the lock.
            using (var original = new System.Drawing.Bitmap(imagePath.RawPathCorrected))
            {
                var image = new System.Drawing.Bitmap(original);
                return GARDETOR.Global.Core.Media.ImageFactory.Create(image);
            }
        }
    }
}
