/*
 * Tab page that can be collapsed; it starts collapsed.
 */
using GARDETOR.Common.Core;

namespace GARDETOR.Common.UI.WPF.ViewModels
{
    public class ATabPageCollapsibleViewModel : ATabPageViewModel
    {
        private bool _collapsed = true;
        public ATabPageCollapsibleViewModel(IBasicFrame basicFrame) : base(basicFrame) { }
        /// <summary>
        /// The setter raises no change notification, so bound views only see a new value when
        /// SetCollapsed is used.
        /// </summary>
        public bool Collapsed
        {
            get
            {
                return _collapsed;
            }
            set
            {
                _collapsed = value;
            }
        }

        public void SetCollapsed(bool value)
        {
            this.Collapsed = value;
            FirePropertyChanged("Collapsed");
        }
    }
}
