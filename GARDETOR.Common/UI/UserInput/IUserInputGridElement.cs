/*
 * Declares one entry of an input grid: its name, category, input control and value, its own
 * highlight and validation settings, and an event raised when its value changes.
 */
using GARDETOR.Common.Core.Media;

namespace GARDETOR.Common.UI.UserInput
{
  public delegate void OnUserInputGridElementValueChanged(IUserInputGridElement sender);

  public interface IUserInputGridElement
  {
    string Category { get; }

    bool AutoHighlight { get; set; }

    bool AutoValidate { get; set; }

    IColor HighlightColor { get; set; }

    bool Highlighted { get; set; }

    object InputControl { get; }

    string Name { get; }

    object ParentForm { get; }

    /// <summary>
    /// Refers back to the grid that contains this element.
    /// </summary>
    IUserInputGrid UserInputGrid { get; }

    object Value { get; set; }

    bool Validate();

    event OnUserInputGridElementValueChanged UserInputGridElementValueChanged;
  }
}
