/*
 * Base pop-up view model that starts enabled and stays visible when disabled, because
 * HideIfDisabled is false.
 */
using GARDETOR.Common.UI.ViewModels;

namespace GARDETOR.Common.UI.WPF.ViewModels
{
    public class APopUpViewModel : AViewModel
    {
        #region Constructors

        public APopUpViewModel(Core.IBasicFrame basicFrame)
            : base(basicFrame)
        {
            this.HideIfDisabled = false;
            this.IsEnabled = true;
        }

        #endregion
    }
}
