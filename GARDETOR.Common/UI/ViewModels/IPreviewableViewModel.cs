/*
 * Declares a view model whose previewed state is a bool property, with an event carrying the new
 * value.
 */
using GARDETOR.Common.Core.Data;

namespace GARDETOR.Common.UI.ViewModels
{
  public delegate void PreviewableViewModelIsPreviewedChanged(IPreviewableViewModel sender, bool isPreviewed);

  public interface IPreviewableViewModel : IViewModel
  {
    IProperty<bool> IsPreviewed { get; }

    event PreviewableViewModelIsPreviewedChanged IsPreviewedChanged;
  }
}
