/*
 * Callback signatures raised when a property's value or name is clicked.
 */
namespace GARDETOR.Common.UI.WPF.ViewModels
{
    public delegate void PropertyViewModelClickedValue(PropertyViewModel pvm);

    public delegate void PropertyViewModelClickedName(PropertyViewModel pvm);
}
