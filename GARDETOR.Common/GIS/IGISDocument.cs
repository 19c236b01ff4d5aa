using GARDETOR.Common.Core;
using GARDETOR.Common.Core.Data;
using GARDETOR.Common.Core.FileSystem;

namespace GARDETOR.Common.GIS
{
    /// <summary>
    /// Interface representing a document of the GIS application.
    /// </summary>
    public interface IGISDocument : IBasic
    {
        #region Properties

        /// <summary>
        /// Gets the application.
        /// </summary>
        IGISApplication Application { get; }

        /// <summary>
        /// Gets the name.
        /// </summary>
        string Name { get; }

        /// <summary>
        /// Gets the path.
        /// </summary>
        IFilePath Path { get; }

        /// <summary>
        /// Gets the auxiliary data.
        /// </summary>
        IPropertySet AuxiliaryData { get; }

        #endregion Properties
    }
}
