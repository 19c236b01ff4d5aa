/*
 * Callback signature a window view model raises to request a dialog.
 */
namespace GARDETOR.Common.UI.WPF.ViewModels
{
    public delegate void DialogWindowViewModelShowDialogRequested(AWindowViewModel sender, ShowDialogRequestedEventArgs e);
}
