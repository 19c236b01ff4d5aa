/*
 * Lets a view model ask for a modal dialog without touching a window. ShowDialog raises
 * ShowDialogRequested with a ShowDialogRequestedEventArgs that holds the owner. A subscriber is
 * expected to show the window and store the outcome in DialogResult, and ShowDialog returns
 * whatever the arguments hold afterwards. With no subscriber the result is the default
 * DialogResultGI value.
 */
using System;
using GARDETOR.Common.Core;
using GARDETOR.Common.UI.ViewModels;

namespace GARDETOR.Common.UI.WPF.ViewModels
{
    public class ADialogWindowViewModel : AWindowViewModel, IDialog
    {
        #region Events

        public event DialogWindowViewModelShowDialogRequested ShowDialogRequested;

        #endregion

        #region Attributes

        private AButtonViewModel _okButtonViewModel;

        #endregion

        #region Constructors

        public ADialogWindowViewModel(IBasicFrame basicFrame, AButtonViewModel okButtonViewModel, AButtonViewModel cancelButtonViewModel)
            : base(basicFrame)
        {
            this._okButtonViewModel = okButtonViewModel;
            this.CancelButtonViewModel = cancelButtonViewModel;
        }

        #endregion

        #region Properties

        public AButtonViewModel CancelButtonViewModel { get; }

        public AButtonViewModel OKButtonViewModel
        {
            get
            {
                return this._okButtonViewModel;
            }
        }

        #endregion

        #region Methods

        public DialogResultGI ShowDialog()
        {
            // The parameterless overload passes a null owner.
            return ShowDialog(null);
        }

        public DialogResultGI ShowDialog(IWindow owner)
        {
            ShowDialogRequestedEventArgs eventArgs = new ShowDialogRequestedEventArgs(owner);
            ShowDialogRequested?.Invoke(this, eventArgs);

            return eventArgs.DialogResult;
        }

        #endregion
    }

    public class ShowDialogRequestedEventArgs : EventArgs
    {
        #region Constructors

        public ShowDialogRequestedEventArgs(IWindow owner)
        {
            Owner = owner;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Written by the handler of ShowDialogRequested and read back by ShowDialog once the event
        /// returns.
        /// </summary>
        public DialogResultGI DialogResult { get; set; }

        public IWindow Owner { get; }

        #endregion
    }
}
