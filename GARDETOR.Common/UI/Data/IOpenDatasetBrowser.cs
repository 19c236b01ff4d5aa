/*
 * Declares a dataset open dialog that can allow several selections and returns the chosen datasets
 * as a list.
 */
using System.Collections;

namespace GARDETOR.Common.UI.Data
{
  public interface IOpenDatasetBrowser : IDatasetBrowser, IWorkspaceBrowser, IDialog
  {
    bool AllowMultiSelect { get; set; }
    IList SelectedDatasets { get; }
  }
}
