/*
 * Tab page with two extra flags, Collapsed and SizeIsMaximized, each changed with notification
 * through its Set method. Assigning Collapsed directly raises nothing, and the owning tab control
 * relies on that when it pushes its state into every page.
 */
using GARDETOR.Common.Core;

namespace GARDETOR.Common.UI.WPF.ViewModels
{
    public class ATabPageCollapsibleViewModel : ATabPageViewModel
    {
        #region Constructors

        public ATabPageCollapsibleViewModel(IBasicFrame basicFrame)
            : base(basicFrame)
        {
        }

        #endregion

        #region Properties

        public bool Collapsed { get; set; }

        #endregion

        #region Methods

        public void SetCollapsed(bool value)
        {
            Collapsed = value;
            FirePropertyChanged("Collapsed");
        }

        public bool SizeIsMaximized { get; private set; } = false;

        public void SetSizeIsMaximized(bool value)
        {
            SizeIsMaximized = value;
            FirePropertyChanged("SizeIsMaximized");
        }

        #endregion
    }

}
