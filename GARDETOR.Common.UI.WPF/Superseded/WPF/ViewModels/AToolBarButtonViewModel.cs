/*
 * Toolbar button whose ToolBar back-reference is set and cleared by AToolBarViewModel as the
 * button joins or leaves its Elements.
 */
using GARDETOR.Common.Core;

namespace GARDETOR.Common.UI.WPF.ViewModels
{
    public class AToolBarButtonViewModel : AButtonViewModel
    {
        public AToolBarButtonViewModel(IBasicFrame basicFrame) : base(basicFrame) { }
        public AToolBarViewModel ToolBar { get; set; }
    }
}
