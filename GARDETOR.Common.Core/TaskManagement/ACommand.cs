/*
 * Base for commands that run the subclass's ExecuteDoWork behind a validity check and a
 * cancellable Executing event. Executed is raised only after the work returns. Any exception from
 * handlers or work goes to BasicFrame.EH.HandleException and is not rethrown from Execute.
 */
using System;
using GARDETOR.Common.Core;
using GARDETOR.Common.Core.Data;

namespace GARDETOR.Common.Core.TaskManagement
{
    public abstract class ACommand : ICommand
    {
        private IBasicFrame _basicFrame;

        protected abstract void ExecuteDoWork();

        /// <summary>
        /// The getter creates a frame from the factory on first access. The setter never replaces
        /// the field; it calls UpdateClass on the current frame.
        /// </summary>
        public IBasicFrame BasicFrame
        {
            get
            {
                if (_basicFrame == null)
                {
                    _basicFrame = Global.Core.BasicFrameFactory.Create();
                }
                return _basicFrame;
            }
            set { BasicFrame.UpdateClass(value); }
        }

        public ACommand(IBasicFrame basicFrame)
        {
            BasicFrame = basicFrame;
        }

        public Data.Validation.IValidityObservable ValidityObservable { get; protected set; }

        public void Execute()
        {
            try
            {
                // A null ValidityObservable means no check is made.
                if (ValidityObservable != null && !ValidityObservable.IsValid)
                {
                    return;
                }

                var executingArgs = new EventArgsCancelable();
                Executing?.Invoke(this, executingArgs);
                if (executingArgs.Cancel)
                {
                    return;
                }

                ExecuteDoWork();

                Executed?.Invoke(this, EventArgs.Empty);
            }
            catch (Exception ex)
            {
                BasicFrame.EH.HandleException(ex);
            }
        }

        public event CommandExecuted Executed;

        public event CommandExecuting Executing;
    }
}
