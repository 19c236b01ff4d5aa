/*
 * Toolbar button that opens a toolbox of further toolbar buttons. Each click toggles Activated and
 * then raises ToolboxActivationStateChanged.
 */
using System;
using System.Collections.ObjectModel;
using GARDETOR.Common.Core;

namespace GARDETOR.Common.UI.WPF.ViewModels
{
    public class AToolBarButtonToolboxViewModel : AToolBarButtonViewModel
    {
        public event EventHandler ToolboxActivationStateChanged;
        ObservableCollection<AToolBarButtonViewModel> _toolboxElements = new ObservableCollection<AToolBarButtonViewModel>();
        public AToolBarButtonToolboxViewModel(IBasicFrame basicFrame) : base(basicFrame) { }
        public ObservableCollection<AToolBarButtonViewModel> ToolboxElements
        {
            get { return _toolboxElements; }
        }
        public override void Execute(object sender, System.Windows.RoutedEventArgs eventArgs)
        {
            // An empty toolbox ignores the click entirely, so neither the state changes nor the
            // event fires.
            if (ToolboxElements.Count == 0)
                return;
            this.Activated = !this.Activated;
            // Raised after every toggle caused by a click. Changes to Activated made elsewhere
            // don't raise it unless FireToolboxActivationStateChanged is called.
            this.FireToolboxActivationStateChanged();
        }

        protected void FireToolboxActivationStateChanged()
        {
            if (ToolboxActivationStateChanged != null)
                ToolboxActivationStateChanged(this, new EventArgs());
        }
    }
}
