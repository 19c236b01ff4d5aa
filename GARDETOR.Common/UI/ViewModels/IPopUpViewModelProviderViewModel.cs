/*
 * Declares a view model that holds an untyped pop-up view model and a bool property for its
 * visibility, with an event carrying the new visibility.
 */
using GARDETOR.Common.Core.Data;

namespace GARDETOR.Common.UI.ViewModels
{
  public delegate void PopUpViewModelProviderPopUpIsVisibleChanged(IPopUpViewModelProviderViewModel sender, bool isVisible);

  public interface IPopUpViewModelProviderViewModel : IViewModel
  {    
    object               PopUpViewModel     { get; }
    IProperty<bool>      PopUpIsVisible     { get; }


    event PopUpViewModelProviderPopUpIsVisibleChanged PopUpIsVisibleChanged;
  }
}
