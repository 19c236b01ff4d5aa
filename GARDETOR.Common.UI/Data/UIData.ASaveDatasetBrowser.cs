using GARDETOR.Common.Core.Data;

namespace GARDETOR.Common.UI.Data
{
    /// <summary>
    /// A dialog window showing an save dataset browser to a user.
    /// </summary>
    public abstract class ASaveDatasetBrowser : ASaveWorkspaceBrowser, ISaveDatasetBrowser
    {
        #region Properties

        /// <summary>
        /// Default value offered to the user; DatasetName holds the final entry.
        /// </summary>
        public string DefaultDatasetName { get; set; }

        public abstract DatasetFormat DatasetFormat { get; set; } 

        public abstract string DatasetName { get; }

        /// <summary>
        /// Null when no filter has been assigned.
        /// </summary>
        public IDatasetFilter Filter { get; set; }

        #endregion
    }
}
