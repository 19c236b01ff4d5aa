/*
 * Declares a view model with an alternative action: ExecuteAlternative, alongside an
 * ExecutedAlternative event that carries the sender.
 */
using System;

namespace GARDETOR.Common.UI.ViewModels
{
  public delegate void ExecutableViewModelExecutedAlternative(IExecutableAlternativeViewModel sender, EventArgs e);

  public interface IExecutableAlternativeViewModel : IViewModel
  {
    void ExecuteAlternative();

    event ExecutableViewModelExecutedAlternative ExecutedAlternative;
  }
}
