/*
 * Declares a view model that exposes a command.
 */
using GARDETOR.Common.Core.TaskManagement;

namespace GARDETOR.Common.UI.ViewModels
{
  public interface ICommandProviderViewModel : IViewModel
  {
    ICommand  Command { get; }
  }
}
