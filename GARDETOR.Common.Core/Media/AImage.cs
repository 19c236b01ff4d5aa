using System;

namespace GARDETOR.Common.Core.Media
{
    /// <summary>
    /// Repräsentiert die abstrakte Implementierung der <see cref="IImage"/>-Schnittstelle.
    /// </summary>
    abstract class AImage : IImage
    {
        #region IImage Members

        /// <summary>
        /// Liefert die Bilddaten zurück.
        /// </summary>
        public abstract byte[] ImageData { get; }

        /// <summary>
        /// Ruft die Bildbeschreibung ab oder legt sie fest.
        /// </summary>
        public string Description { get; set; }

        /// <summary>
        /// Ruft den Zeitpunkt ab, an dem das letzte letzte Ereignis aufgetreten ist oder legt ihn fest.
        /// </summary>
        public DateTime Timestamp { get; set; }

        /// <summary>
        /// Liefert die Höhe des Bildes zurück.
        /// </summary>
        public int Height { get; protected set; }

        /// <summary>
        /// Liefert die Breite des Bildes zurück.
        /// </summary>
        public int Width { get; protected set; }

        #endregion
    }
}
