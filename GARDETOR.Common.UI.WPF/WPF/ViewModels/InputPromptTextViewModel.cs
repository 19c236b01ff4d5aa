/*
 * Builds the view model for a text input prompt. The base class receives an OK and a Cancel
 * button, the caption comes from the product name, and a control-box close button is added. The
 * nested button view models do nothing in ExecuteInternal; their effect comes from listeners of
 * their Executed events, such as the view that closes the dialog. Closing through the control box
 * is routed to the Cancel button, so both ways report the same result.
 */
using GARDETOR.Common.Core;
using GARDETOR.Common.Core.Data.Validation;
using GARDETOR.Common.UI.ViewModels;
using GARDETOR.Common.UI.WPF.Resources;
using System;
using System.Windows;

namespace GARDETOR.Common.UI.WPF.ViewModels
{
    internal class InputPromptTextViewModel : AInputPromptViewModel
    {
        public InputPromptTextViewModel(IBasicFrame basicFrame)
            : base(basicFrame, new InputPromptTextOKButtonViewModel(basicFrame), new InputPromptTextCancelButtonViewModel(basicFrame))
        {
            this.Title = Global.Core.Information.ProductInformation.Name;
            this.WindowState = WindowState.Normal;
            // ControlBox
            this._inputPromptTextControlBoxCloseButtonViewModel = new InputPromptTextControlBoxCloseButtonViewModel(this.BasicFrame);
            this._inputPromptTextControlBoxCloseButtonViewModel.Executed += this._inputPromptTextControlBoxCloseButtonViewModel_Executed;
            this.ControlBoxElements.Add(this._inputPromptTextControlBoxCloseButtonViewModel);
        }

        public override Object AuxiliaryData
        {
            get
            {
                return base.AuxiliaryData;
            }
            set
            {
                base.AuxiliaryData = value;
                // Assigning auxiliary data also puts the same object into ResultData and raises
                // its change notification, so bindings on ResultData show the supplied value.
                this.ResultData = value;
                this.FirePropertyChanged(nameof(this.ResultData));
            }
        }

        private void _inputPromptTextControlBoxCloseButtonViewModel_Executed(IExecutableViewModel sender, EventArgs e)
        {
            this.CancelButtonViewModel.Execute();
        }

        private class InputPromptTextControlBoxCloseButtonViewModel : AButtonViewModel
        {
            public InputPromptTextControlBoxCloseButtonViewModel(IBasicFrame basicFrame)
                : base(basicFrame)
            {
                // The label is a fixed string. ExecuteInternal is empty because the outer
                // constructor handles this button's Executed event.
                this.LabelText = "\uE928";
            }

            protected override void ExecuteInternal(ExecuteInternalEventArgs e)
            {
            }
        }

        private class InputPromptTextOKButtonViewModel : AButtonCommandProviderViewModel
        {
            /// <summary>
            /// The OK command comes from the command factory, given the optional validity source;
            /// the outer constructor passes none.
            /// </summary>
            public InputPromptTextOKButtonViewModel(IBasicFrame basicFrame, IValidityObservable validityObservable = null)
                : base(basicFrame, Global.Core.TaskManagement.CommandFactory.Create(basicFrame, validityObservable))
            {
                this.LabelText = ButtonTexts.InputPromptTextOKButtonText;
            }

            protected override void ExecuteInternal(ExecuteInternalEventArgs e)
            {
            }
        }

        private class InputPromptTextCancelButtonViewModel : AButtonViewModel
        {
            public InputPromptTextCancelButtonViewModel(IBasicFrame basicFrame)
                : base(basicFrame)
            {
                this.LabelText = ButtonTexts.InputPromptTextCancelButtonText;
            }

            protected override void ExecuteInternal(ExecuteInternalEventArgs e)
            {
            }
        }

        private InputPromptTextControlBoxCloseButtonViewModel _inputPromptTextControlBoxCloseButtonViewModel;
    }
}
