/*
 * Declares a dataset save dialog that takes a default name and exposes the name chosen.
 */
namespace GARDETOR.Common.UI.Data
{
  public interface ISaveDatasetBrowser : ISaveWorkspaceBrowser, IWorkspaceBrowser, IDialog, IDatasetBrowser
  {
    string DatasetName { get; }
    string DefaultDatasetName { get; set; }
  }
}
