/*
 * Declares a view model with a settable label text.
 */
namespace GARDETOR.Common.UI.ViewModels
{
  public interface ILabelViewModel : IViewModel
  {
    string LabelText { get; set; }
  }
}
