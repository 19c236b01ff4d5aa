/*
 * Toolbar button that owns a collection of overlay elements and toggles its activated state on
 * each click. Real state changes are announced through
 * OverlayContentProviderActivationStateChanged.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows;
using GARDETOR.Common.Core;

namespace GARDETOR.Common.UI.WPF.ViewModels
{
    public class AToolBarButtonOverlayContentProviderViewModel : AToolBarButtonViewModel
    {
        public event EventHandler OverlayContentProviderActivationStateChanged;
        ObservableCollection<FrameworkElement> _overlayContentElements = new ObservableCollection<FrameworkElement>();
        public AToolBarButtonOverlayContentProviderViewModel(IBasicFrame basicFrame) : base(basicFrame) { }
        public ObservableCollection<FrameworkElement> OverlayContentElements
        {
            get { return _overlayContentElements; }
        }

        public override void Execute(object sender, System.Windows.RoutedEventArgs eventArgs)
        {
            // With no overlay elements a click does nothing, so the button can't be switched on
            // with nothing to show.
            if (OverlayContentElements.Count == 0)
                return;
            this.Activated = !this.Activated;
        }

        public override bool Activated
        {
            get
            {
                return base.Activated;
            }
            set
            {
                // The value is read back after the base assignment, and the event fires only if it
                // actually changed. Setting Activated to true while it is already true raises
                // nothing.
                bool oldValue = base.Activated;
                base.Activated = value;
                if (base.Activated.Equals(oldValue))
                    return;
                if (OverlayContentProviderActivationStateChanged != null)
                    OverlayContentProviderActivationStateChanged(this, EventArgs.Empty);
            }
        }
    }
}
