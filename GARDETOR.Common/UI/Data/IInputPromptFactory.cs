/*
 * Declares a factory whose one method creates a text input prompt dialog.
 */
namespace GARDETOR.Common.UI.Data
{
  public interface IInputPromptFactory
  {
    IInputPrompt CreateTextInputPrompt();
  }
}
