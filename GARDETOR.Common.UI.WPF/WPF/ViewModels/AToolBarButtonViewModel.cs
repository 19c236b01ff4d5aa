/*
 * Base for buttons placed in an AToolBarViewModel; ToolBar is the owning toolbar.
 */
using GARDETOR.Common.Core;
using GARDETOR.Common.UI.ViewModels;

namespace GARDETOR.Common.UI.WPF.ViewModels
{
    public class AToolBarButtonViewModel : AButtonViewModel
    {
        public AToolBarButtonViewModel(IBasicFrame basicFrame) : base(basicFrame)
        {
        }


        /// <summary>
        /// Set by AToolBarViewModel when the button is added to its Elements and cleared when
        /// removed; a non-null value makes a second toolbar reject the button.
        /// </summary>
        public AToolBarViewModel ToolBar { get; set; }
    }
}
