/*
 * Declares a workspace browser dialog that also carries a dataset format and a filter.
 */
using GARDETOR.Common.Core.Data;

namespace GARDETOR.Common.UI.Data
{
  public interface IDatasetBrowser : IWorkspaceBrowser, IDialog
  {
    DatasetFormat DatasetFormat { get; set; }
    IDatasetFilter Filter { get; set; }
  }
}
