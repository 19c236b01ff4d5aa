/*
 * Observable data source section, reached through IConfigurationGISApplication.DataSources,
 * exposing directory paths and a backup storage workspace.
 */
using GARDETOR.Common.Core.Data;
using GARDETOR.Common.Core.FileSystem;

namespace GARDETOR.Common.GIS.ApplicationConfiguration
{
    /// <summary>
    /// Interface representing the data source configuration.
    /// </summary>
    public interface IConfigurationDataSources : IObservableClass
    {
        #region Properties

        IDirectoryPath ApplicationPath { get; }

        IWorkspace BackupStorageWorkspace { get; }

        /// <summary>
        /// All three data paths are get-only, so none can be assigned through this interface.
        /// </summary>
        IDirectoryPath DataPathAdmin { get; }

        IDirectoryPath DataPathCommon { get; }

        IDirectoryPath DataPathUser { get; }

        #endregion Properties
    }
}
