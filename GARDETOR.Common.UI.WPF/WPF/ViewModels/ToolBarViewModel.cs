/*
 * Toolbar view model for this UI layer that passes the frame and child toolbar to its base.
 */
using GARDETOR.Common.Core;
using GARDETOR.Common.UI.ViewModels;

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
