/*
 * Toolbar button that opens a toolbox of further toolbar buttons held in ToolboxElements.
 * Executing it with at least one element flips Activated and then raises
 * ToolboxActivationStateChanged synchronously.
 */
#region Using Directives

using System;
using System.Collections.ObjectModel;
using GARDETOR.Common.Core;

#endregion

namespace GARDETOR.Common.UI.WPF.ViewModels
{
    public class AToolBarButtonToolboxViewModel : AToolBarButtonViewModel
    {
        ObservableCollection<AToolBarButtonViewModel> _toolboxElements = new ObservableCollection<AToolBarButtonViewModel>();


        public AToolBarButtonToolboxViewModel(IBasicFrame basicFrame) : base(basicFrame)
        {
        }


        public ObservableCollection<AToolBarButtonViewModel> ToolboxElements
        {
            get { return _toolboxElements; }
        }


        protected override void ExecuteInternal(ExecuteInternalEventArgs e)
        {
            // An empty toolbox ignores the click, so neither the activation state changes nor the
            // event fires.
            if (ToolboxElements.Count == 0)
            {
                return;
            }
            Activated = !Activated;
            FireToolboxActivationStateChanged();
        }


        protected void FireToolboxActivationStateChanged()
        {
            if (ToolboxActivationStateChanged != null)
            {
                ToolboxActivationStateChanged(this, new EventArgs());
            }
        }


        public event EventHandler ToolboxActivationStateChanged;
    }
}
