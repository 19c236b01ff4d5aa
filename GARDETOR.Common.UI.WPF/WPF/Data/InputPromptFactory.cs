/*
 * Creates text input prompts. Each call builds a view model tied to the default basic frame and
 * builds its window on the application main thread with that view model as DataContext. The view
 * model is then returned as the IInputPrompt. The factory hooks each window's Closed event and
 * unhooks it when that window closes.
 */
using GARDETOR.Common.UI.Data;
using GARDETOR.Common.UI.WPF.Views;
using GARDETOR.Common.UI.WPF.ViewModels;

namespace GARDETOR.Common.UI.WPF.Data
{
    class InputPromptFactory : IInputPromptFactory
    {
        /// <summary>
        /// Lets CreateInputPromptTextView pass itself and its argument to Dispatcher.Invoke.
        /// </summary>
        private delegate InputPromptTextView CreateInputPromptTextViewDelegate(InputPromptTextViewModel dataContext);

        #region Constructors

        public InputPromptFactory() : base()
        {
        }

        #endregion

        #region Public methods

        public IInputPrompt CreateTextInputPrompt()
        {
            var inputPromptViewModel = new InputPromptTextViewModel(GARDETOR.Global.Core.BasicFrameDefault);
            var inputPromptView = this.CreateInputPromptTextView(inputPromptViewModel);
            inputPromptView.Closed += this.InputPromptTextView_Closed;

            return inputPromptViewModel;
        }

        #endregion

        #region Private methods
        
        private void InputPromptTextView_Closed(object sender, System.EventArgs e)
        {
            var inputPromptTextView = (sender as InputPromptTextView);
            inputPromptTextView.Closed -= this.InputPromptTextView_Closed;
        }

        private InputPromptTextView CreateInputPromptTextView(InputPromptTextViewModel dataContext)
        {
            if (Global.Core.TaskManagement.ApplicationMainThreadDispatcher.CheckAccess() == false)
            {
                // Invoke runs synchronously and returns the delegate's result as object, hence the
                // cast back to the view type.
                return Global.Core.TaskManagement.ApplicationMainThreadDispatcher.Invoke(new CreateInputPromptTextViewDelegate(CreateInputPromptTextView), new object[] { dataContext }) as InputPromptTextView;
            }

            return new InputPromptTextView()
            {
                DataContext = dataContext
            };
        }

        #endregion
    }
}
