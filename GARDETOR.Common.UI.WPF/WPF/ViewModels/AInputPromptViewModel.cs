/*
 * Dialog view model for a text prompt. The entered text is kept in InputInformation, alongside two
 * untyped slots, AuxiliaryData and ResultData, that callers fill and read without any change
 * notification.
 */
using GARDETOR.Common.UI.ViewModels;
using GARDETOR.Common.UI.Data;
using GARDETOR.Common.Core;

namespace GARDETOR.Common.UI.WPF.ViewModels
{
    class AInputPromptViewModel : ADialogWindowViewModel, IInputPrompt
    {
        #region Attributes

        private string _inputInformation = "";

        #endregion

        #region Constructors

        public AInputPromptViewModel(Core.IBasicFrame basicFrame, AButtonViewModel okButtonViewModel, AButtonViewModel cancelButtonViewModel)
            : base(basicFrame, okButtonViewModel, cancelButtonViewModel)
        {
        }

        #endregion

        #region Properties

		public virtual object AuxiliaryData { get; set; }

        public string InputInformation {
            get
            {
                return this._inputInformation;
            }
            set
            {
                // The null-aware comparison lets null be assigned and compared safely, and
                // PropertyChanged fires only when the text really changes.
                if (CompareHelper.CompareUsingEqualsConsideringNull(this._inputInformation, value))
                {
                    return;
                }

                this._inputInformation = value;
                this.FirePropertyChanged("InputInformation");
            }
        }

        public object ResultData { get; set; }

        #endregion
    }
}
