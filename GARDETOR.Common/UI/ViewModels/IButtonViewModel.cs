/*
 * Declares an executable view model with a label text.
 */
namespace GARDETOR.Common.UI.ViewModels
{
  public interface IButtonViewModel : IViewModel, IExecutableViewModel
  {
    string LabelText { get; set; }
  }
}
