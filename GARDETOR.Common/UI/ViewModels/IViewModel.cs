/*
 * Declares the base view model: an ID plus enabled and visible flags.
 */
namespace GARDETOR.Common.UI.ViewModels
{
  public interface IViewModel
  {
    bool IsEnabled { get; set;  }
    bool IsVisible { get; set; }

    string ID { get; }
  }
}
