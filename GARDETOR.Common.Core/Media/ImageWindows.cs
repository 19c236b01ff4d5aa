using System;
using System.Drawing;

namespace GARDETOR.Common.Core.Media
{
    /// <summary>
    /// Repräsentiert eine Implementierung der <see cref="AImage"/>-Klasse. (Für Windows)
    /// </summary>
    class ImageWindows : AImage
    {
        protected ImageWindows()
        {
        }

        /// <summary>
        /// Erstellt eine neue Instanz der <see cref="ImageWindows"/> Klasse.
        /// </summary>
        /// <param name="image">Image.</param>
        public ImageWindows(Image image)
        {
            Timestamp = DateTime.Now;
            Image = image;
            Height = image.Height;
            Width = image.Width;
        }

        /// <summary>
        /// Liefert das <see cref="System.Drawing.Image"/>-Objekt aus dem Image zurück.
        /// </summary>
        public Image Image { get; protected set; }

        byte[] _imageData;
        /// <summary>
        /// Liefert die Bilddaten zurück.
        /// </summary>
        public override byte[] ImageData
        {
            get
            {
                // The encoded bytes are created on first access and cached; later changes to Image
                // are not reflected.
                if (_imageData == null)
                {
                    System.Drawing.ImageConverter converter = new System.Drawing.ImageConverter();
                    _imageData = converter.ConvertTo(Image, typeof(byte[])) as byte[];
                }

                return _imageData;
            }
        }
    }
}
