/*
 * A concrete tool bar view model that adds nothing and passes the frame and child tool bar to
 * AToolBarViewModel.
 */
using GARDETOR.Common.Core;

namespace GARDETOR.Common.UI.WPF.ViewModels
{
    public class ToolBarViewModel : AToolBarViewModel
    {
        public ToolBarViewModel(IBasicFrame basicFrame, AToolBarViewModel childToolBar)
            : base(basicFrame, childToolBar)
        {
        }
    }
}
