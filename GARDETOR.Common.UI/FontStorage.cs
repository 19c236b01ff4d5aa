/*
 * Creates three fonts once and exposes them through read-only properties for callers to draw with.
 * All three are released together on Dispose.
 */
using System;
using System.Drawing;

namespace GARDETOR.Common.UI
{
    public class FontStorage : IDisposable
    {
        private readonly Font subjectContentFont;

        private readonly Font subjectStatusFont;

        private readonly Font subjectAppearanceFont;

        public FontStorage()
        {
            subjectContentFont = new Font("Verdana", 8f, FontStyle.Bold);
            subjectStatusFont = new Font("Verdana", 10f, FontStyle.Bold);
            subjectAppearanceFont = new Font("Arial", 24f);
        }

        public void Dispose()
        {
            Dispose(true);
        }

        /// <summary>
        /// Disposes all three fonts whatever the value of disposing; the fonts stay reachable
        /// through the properties afterwards, so callers must stop using them once the store is
        /// disposed.
        /// </summary>
        public void Dispose(bool disposing)
        {
            SubjectContentFont.Dispose();
            SubjectStatusFont.Dispose();
            SubjectAppearanceFont.Dispose();
        }

        public Font SubjectContentFont
        {
            get { return subjectContentFont; }
        }

        public Font SubjectStatusFont
        {
            get { return subjectStatusFont; }
        }

        public Font SubjectAppearanceFont
        {
            get { return subjectAppearanceFont; }
        }
    }
}
