/*
 * Declares a grid that lays out named input elements, either with the name left of the control or
 * above it, optionally under category labels. Validate reports the result as a bool.
 */
using System.Collections.Generic;

using GARDETOR.Common.Core;
using GARDETOR.Common.Core.Media;

namespace GARDETOR.Common.UI.UserInput
{
  public enum UserInputGridLayout
  {
    NameLeftOfControl,
    NameAboveControl
  }

  public interface IUserInputGrid : GARDETOR.Common.Core.IBasic
  {
    /// <summary>
    /// AutoHighlight, AutoValidate and HighlightColor also exist on each element.
    /// </summary>
    bool AutoHighlight { get; set; }

    bool AutoValidate { get; set; }

    bool CategoriesVisible { get; set; }

    IFont CategoryLabelFont { get; set; }

    IFont ElementLabelFont { get; set; }

    UserInputGridLayout GridLayout { get; set; }

    IColor HighlightColor { get; set; }

    string LastUsedFolderPath { get; set; }

    int MaximumLabelWidth { get; set; }

    /// <summary>
    /// Comparer used to order the grid elements.
    /// </summary>
    System.Collections.Generic.IComparer<IUserInputGridElement> UserInputElementSorter { get; set; }

    int RowPitch { get; set; }

    void AddUserInputGridElement(IUserInputGridElement element);
    void AddUserInputGridElement(List<IUserInputGridElement> elements);

    void Clear();

    bool Validate();
  }
}
