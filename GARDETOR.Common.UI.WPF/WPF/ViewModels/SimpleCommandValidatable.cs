/*
 * An ICommand whose CanExecute reads IsValid live from an observed validity object. Each
 * IsValidChanged notification is passed on as CanExecuteChanged on the application main thread, so
 * bound controls ask again. Execute raises Executed asynchronously, and the parameter is ignored
 * throughout. Unlike SimpleCommand, it keeps no flag of its own.
 */
using System;
using System.Windows.Input;

using GARDETOR.Common.Core;
using GARDETOR.Common.Core.Data.Validation;
using GARDETOR.Common.Core.TaskManagement;
using ICommand = System.Windows.Input.ICommand;

namespace GARDETOR.Common.UI.WPF.ViewModels
{
    public class SimpleCommandValidatable : ICommand, IBasic
    {
        private delegate void FireCanExecuteChangedDelegate();
        IBasicFrame _basicFrame;
        /// <summary>
        /// An accessor to the instance of BasicFrame corresponding to this class.
        /// </summary>
        public IBasicFrame BasicFrame
        {
            get
            {
                // Creates a default frame on first access when none has been set.
                if (_basicFrame == null)
                {
                    _basicFrame = Global.Core.BasicFrameFactory.Create();
                }
                return _basicFrame;
            }
            set
            {
                // Hands value to UpdateClass on the current frame instead of assigning
                // _basicFrame.
                BasicFrame.UpdateClass(value);
            }
        }

        private IValidityObservable _validatable;

        /// <summary>
        /// validatable must not be null, because the constructor subscribes to its IsValidChanged
        /// right away.
        /// </summary>
        public SimpleCommandValidatable(IBasicFrame basicFrame, IValidityObservable validatable)
        {
            BasicFrame = basicFrame;
            _validatable = validatable;
            _validatable.IsValidChanged += _validatable_IsValidChanged;
        }

        /// <summary>
        /// The isValid argument is not used; listeners get the current state through CanExecute.
        /// </summary>
        private void _validatable_IsValidChanged(IValidityObservable sender, bool isValid)
        {
            FireCanExecuteChanged();
        }

        /// <summary>
        /// Invoke is synchronous, so a background caller waits until all CanExecuteChanged handlers
        /// have run on the main thread; handler exceptions go to the exception handler.
        /// </summary>
        private void FireCanExecuteChanged()
        {
            if (!Global.Core.TaskManagement.ApplicationMainThreadDispatcher.CheckAccess())
            {
                Global.Core.TaskManagement.ApplicationMainThreadDispatcher.Invoke(new FireCanExecuteChangedDelegate(FireCanExecuteChanged));
                return;
            }
            try
            {
                if (CanExecuteChanged != null)
                {
                    CanExecuteChanged(this, EventArgs.Empty);
                }
            }
            catch (Exception ex)
            {
                BasicFrame.EH.HandleException(ex);
            }
        }

        public event EventHandler CanExecuteChanged;
        public event EventHandler Executed;

        public bool CanExecute(object parameter)
        {
            // Read fresh on each call, so the answer always matches IsValid at that moment.
            return _validatable.IsValid;
        }

        public void Execute(object parameter)
        {
            try
            {
                if (Executed != null)
                {
                    // The handlers run on a thread-pool thread; Execute returns at once, and
                    // exceptions inside the handlers do not reach this catch.
                    Executed.BeginInvoke(this, null, null, null);
                }
            }
            catch (Exception ex)
            {
                BasicFrame.EH.HandleException(ex);
            }
        }
    }
}
