using System.Collections;
using GARDETOR.Common.Core.Data;

namespace GARDETOR.Common.UI.Data
{
    /// <summary>
    /// A dialog window showing an open dataset browser to a user.
    /// </summary>
    public abstract class AOpenDatasetBrowser : AOpenWorkspaceBrowser, IOpenDatasetBrowser
    {
        #region Properties

        /// <summary>
        /// Read by derived dialogs; SelectedDatasets then may hold more than one entry.
        /// </summary>
        public bool AllowMultiSelect { get; set; }

        public abstract DatasetFormat DatasetFormat { get; set; }

        /// <summary>
        /// Null when no filter has been assigned.
        /// </summary>
        public IDatasetFilter Filter { get; set; }

        /// <summary>
        /// Filled by the derived dialog after it is shown.
        /// </summary>
        public abstract IList SelectedDatasets { get; }

        #endregion
    }
}
