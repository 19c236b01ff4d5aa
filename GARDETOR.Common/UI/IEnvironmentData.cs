/*
 * Exposes settable factories for workspace browser dialogs and for input prompts.
 */
namespace GARDETOR.Common.UI
{
  public interface IEnvironmentData
  {
    UI.Data.IWorkspaceBrowserFactory FileSystemBrowserFactory { get; set; }
    UI.Data.IInputPromptFactory      InputPromptFactory { get; set; }
  }
}
