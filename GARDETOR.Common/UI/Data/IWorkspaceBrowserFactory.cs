/*
 * Declares a factory for the four browse dialogs: open or save, each for a dataset or for a
 * workspace.
 */
namespace GARDETOR.Common.UI.Data
{
  public interface IWorkspaceBrowserFactory
  {
    IOpenDatasetBrowser    CreateOpenDatasetBrowser();
    IOpenWorkspaceBrowser  CreateOpenWorkspaceBrowser();
    ISaveDatasetBrowser    CreateSaveDatasetBrowser();
    ISaveWorkspaceBrowser  CreateSaveWorkspaceBrowser();
  }
}
