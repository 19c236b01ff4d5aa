using System.Windows;
using GARDETOR.Common.UI.ViewModels;

namespace GARDETOR.Common.UI.WPF.ViewModels {
    /// <summary>
    /// Method delegate for an ALabelViewModel that fires when it's clicked
    /// </summary>
    /// <param name="sender">Object that fired the event (a subclass of ALabelViewModel)</param>
    public delegate void ALabelViewModelClicked(ALabelViewModel sender);

    /// <summary>
    /// Method delegate for an ALabelViewModel that fires when the pop-up is closed
    /// </summary>
    /// <param name="sender">Object that fired the event (a subclass of ALabelViewModel)</param>
    public delegate void ALabelViewModelPopUpClosed(ALabelViewModel sender);
}
