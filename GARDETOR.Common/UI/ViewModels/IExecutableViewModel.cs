/*
 * Declares a view model that can be executed, with an Executed event that carries the sender.
 */
using System;

namespace GARDETOR.Common.UI.ViewModels
{
  public delegate void ExecutableViewModelExecuted(IExecutableViewModel sender, EventArgs e);

  public interface IExecutableViewModel : IViewModel
  {
    void Execute();

    event ExecutableViewModelExecuted Executed;
  }
}
