/*
 * Toolbar button that toggles an overlay of framework elements. Executing it flips Activated only
 * when the button has overlay content. Each real change of Activated raises
 * OverlayContentProviderActivationStateChanged on a new thread from the application's thread
 * factory.
 */
#region Using Directives

using System;
using System.Collections.ObjectModel;
using System.Windows;
using GARDETOR.Common.Core;
using GARDETOR.Common.Core.TaskManagement;

#endregion

namespace GARDETOR.Common.UI.WPF.ViewModels
{
    public class AToolBarButtonOverlayContentProviderViewModel : AToolBarButtonViewModel
    {
        ObservableCollection<FrameworkElement> _overlayContentElements = new ObservableCollection<FrameworkElement>();


        public AToolBarButtonOverlayContentProviderViewModel(IBasicFrame basicFrame) : base(basicFrame)
        {
        }


        public ObservableCollection<FrameworkElement> OverlayContentElements
        {
            get { return _overlayContentElements; }
        }


        protected override void ExecuteInternal(ExecuteInternalEventArgs e)
        {
            // Without overlay content the click is ignored, so the button never activates an empty
            // overlay.
            if (OverlayContentElements.Count == 0)
            {
                return;
            }
            Activated = !Activated;
        }


        public override bool Activated
        {
            get
            {
                return base.Activated;
            }
            set
            {
                // The old value is compared with base.Activated after assignment, so the event
                // fires only when the base actually changed its state.
                bool oldValue = base.Activated;
                base.Activated = value;
                if (base.Activated.Equals(oldValue))
                {
                    return;
                }
                // Handlers run on a separate thread and not in the setter's caller, so they must
                // marshal to the UI thread themselves if they touch UI.
                Global.Core.TaskManagement.ThreadFactory.Create(FireActivationStateChanged).Start();
            }
        }


        void FireActivationStateChanged()
        {
            if (OverlayContentProviderActivationStateChanged != null)
            {
                // Reads Activated when the thread runs, so handlers receive the state at that
                // moment and not necessarily the value just assigned.
                OverlayContentProviderActivationStateChanged(this, Activated);
            }
        }


        public event OverlayContentProviderActivationStateChangedDelegate OverlayContentProviderActivationStateChanged;
    }
}
