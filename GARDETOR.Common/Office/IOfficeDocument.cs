using GARDETOR.Common.Core.FileSystem;

namespace GARDETOR.Common.Office
{
    /// <summary>
    /// Represents an office document.
    /// This could be a workbook, a presentation or a document.
    /// </summary>
    public interface IOfficeDocument
    {
        #region Properties

        /// <summary>
        /// The application.
        /// </summary>
        IOfficeApplication Application { get; }

        /// <summary>
        /// The path which points to the file.
        /// </summary>
        IFilePath Path { get; }

        #endregion

        #region Methods

        /// <summary>
        /// Saves the document back to the file.
        /// </summary>
        void Save();

        /// <summary>
        /// Saves the document to the specified file.
        /// </summary>
        /// <param name="path">The path to a file.</param>
        void Save(string path);

        /// <summary>
        /// Saves the document to the specified file.
        /// </summary>
        /// <param name="path">The path to a file.</param>
        void Save(IFilePath path);

        #endregion
    }
}
