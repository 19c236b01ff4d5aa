/*
 * A window that shows a text input prompt as a modal dialog, driven by an InputPromptTextViewModel
 * set as its DataContext. When such a view model arrives, the window listens to its OK and Cancel
 * buttons and to its ShowDialogRequested event. The request shows the window modally, and a button
 * press sets DialogResult, which closes it. The bool result is mapped to OK or Cancel and written
 * into the request's event args. Both showing and closing are forced onto the main thread
 * dispatcher.
 */
using GARDETOR.Common.Core;
using GARDETOR.Common.UI.ViewModels;
using GARDETOR.Common.UI.WPF.ViewModels;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;

namespace GARDETOR.Common.UI.WPF.Views
{
    /// <summary>
    /// Interaktionslogik für InputPromptTextView.xaml
    /// </summary>
    public partial class InputPromptTextView : Window
    {
        private delegate void SetDialogResultDelegate(Boolean? dialogResult);
        private delegate DialogResultGI ShowDialogInternalDelegate(IWindow owner);

        private InputPromptTextViewModel _inputPromptTextViewModel;
        private ShowDialogRequestedEventArgs _showDialogRequestedEventArgs;

        public InputPromptTextView()
        {
            this.InitializeComponent();
            this.DataContextChanged += this.InputPromptTextView_DataContextChanged;
        }

        private void InputPromptTextView_DataContextChanged(Object sender, DependencyPropertyChangedEventArgs e)
        {
            // A null DataContext detaches the three handlers from the current view model, so it no
            // longer drives this window.
            if (e.NewValue == null)
            {
                if (this._inputPromptTextViewModel != null)
                {
                    this._inputPromptTextViewModel.OKButtonViewModel.Executed -= this.OKButtonViewModel_Executed;
                    this._inputPromptTextViewModel.CancelButtonViewModel.Executed -= this.CancelButtonViewModel_Executed;
                    this._inputPromptTextViewModel.ShowDialogRequested -= this._inputPromptTextViewModel_ShowDialogRequested;
                    this._inputPromptTextViewModel = null;
                }
            }
            else
            {
                // A DataContext of any other type leaves the field null, and no handlers are
                // attached.
                this._inputPromptTextViewModel = e.NewValue as InputPromptTextViewModel;
                if (this._inputPromptTextViewModel != null)
                {
                    this._inputPromptTextViewModel.OKButtonViewModel.Executed += this.OKButtonViewModel_Executed;
                    this._inputPromptTextViewModel.CancelButtonViewModel.Executed += this.CancelButtonViewModel_Executed;
                    this._inputPromptTextViewModel.ShowDialogRequested += this._inputPromptTextViewModel_ShowDialogRequested;
                }
            }
        }

        private void _inputPromptTextViewModel_ShowDialogRequested(AWindowViewModel sender, ShowDialogRequestedEventArgs e)
        {
            // The result is set synchronously, so the requester can read e.DialogResult as soon as
            // the event returns, after the window has closed.
            this._showDialogRequestedEventArgs = e;
            if (e.Owner != null)
            {
                e.DialogResult = this.ShowDialogInternal(e.Owner);
            }
            else
            {
                // Without an explicit owner the process's active window is used. It may be null,
                // and then no owner is set.
                e.DialogResult = this.ShowDialogInternal(WindowWPF.GetActiveWindowOfCurrentProcess());
            }
        }

        private void CancelButtonViewModel_Executed(IExecutableViewModel sender, EventArgs e)
        {
            this.SetDialogResult(false);
        }

        private void OKButtonViewModel_Executed(IExecutableViewModel sender, EventArgs e)
        {
            this.SetDialogResult(true);
        }

        private void SetDialogResult(Boolean? dialogResult)
        {
            // Window.DialogResult may only be set on the window's thread, so calls from other
            // threads are re-sent synchronously. Setting it during ShowDialog closes the window;
            // outside a modal show WPF throws.
            if (!Global.Core.TaskManagement.ApplicationMainThreadDispatcher.CheckAccess())
            {
                Global.Core.TaskManagement.ApplicationMainThreadDispatcher.Invoke(new SetDialogResultDelegate(this.SetDialogResult), dialogResult);
                return;
            }
            this.DialogResult = dialogResult;
        }

        private DialogResultGI ShowDialogInternal(IWindow owner)
        {
            if (!Global.Core.TaskManagement.ApplicationMainThreadDispatcher.CheckAccess())
            {
                return (DialogResultGI)Global.Core.TaskManagement.ApplicationMainThreadDispatcher.Invoke(new ShowDialogInternalDelegate(this.ShowDialogInternal), owner);
            }
            // Only WindowWPF owners are unwrapped. Any other IWindow, or null, leaves Owner unset.
            WindowWPF ownerWindow = owner as WindowWPF;
            if (ownerWindow != null)
            {
                this.Owner = ownerWindow.Window;
            }
            Boolean? dialogResult = this.ShowDialog();
            // Any result other than true, whether false or null, maps to Cancel.
            if (dialogResult == true)
            {
                return DialogResultGI.OK;
            }
            else
            {
                return DialogResultGI.Cancel;
            }
        }
    }
}
