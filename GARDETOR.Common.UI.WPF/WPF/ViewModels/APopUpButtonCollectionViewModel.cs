/*
 * Pop-up view model carrying a list of button view models. The collection is created once and
 * never replaced, so callers add or remove buttons on Buttons and a bound view follows through the
 * collection's own change notifications.
 */
using System.Collections.ObjectModel;
using GARDETOR.Common.UI.ViewModels;

namespace GARDETOR.Common.UI.WPF.ViewModels
{
    public class APopUpButtonCollectionViewModel : APopUpViewModel
    {
        #region Attributes

        private ObservableCollection<AButtonViewModel> _buttons = new ObservableCollection<AButtonViewModel>();

        #endregion

        #region Constructors

        public APopUpButtonCollectionViewModel(Core.IBasicFrame basicFrame)
            : base(basicFrame)
        {
        }

        #endregion

        #region Properties

        public ObservableCollection<AButtonViewModel> Buttons
        {
            get
            {
                return this._buttons;
            }
        }

        #endregion

        #region Methods

        #endregion
    }
}
