/*
 * Runs a task's work once on its own thread and reports its start and finish through events that
 * are delivered on further threads. Execute checks CanExecute, records the start time, hooks the
 * subclass's AAsyncTask_OnExecuteAsyncStarted to OnExecuteAsyncStarted and calls ExecuteAsync.
 * ExecuteAsync moves the status from New to Running and starts a worker on ExecuteAsyncDoWork. The
 * worker raises OnTaskStarted, then runs the subclass's work, which fills an ExecuteAsyncResult.
 * Its finally block always sets the finish time and the Finished status and raises OnTaskFinished
 * with a TaskResult. Cancelling through the ITrackCancel aborts a Running worker, and the worker
 * reports that abort as a Canceled result.
 */
using System;
using GARDETOR.Common.Core.Resources;
using GARDETOR.Common.Core.TaskManagement;

namespace GARDETOR.Common.Core.TaskManagement
{
    public abstract class AAsyncTask : ATask, IAsyncTask
    {
        /// <summary>
        /// Worker thread created by ExecuteAsync. It stays null until Execute runs, which lets the
        /// cancel handler ignore a cancel that comes before the start.
        /// </summary>
        private IThread executeThread;
        /// <summary>
        /// When true, a start line and a finish line carrying the task name are sent through
        /// TaskMessage.
        /// </summary>
        private bool _sendTaskStatusMessages;
        private ITrackCancel _trackCancel;

        /// <summary>
        /// Created on first access through the property below. Only DistributeAsync is used on it,
        /// so OnTaskStarted handlers run on threads the distributor starts, never on the worker
        /// itself.
        /// </summary>
        private TaskStartedEventDistributorClass _taskStartedEventDistributorClass;
        private TaskStartedEventDistributorClass TaskStartedEventDistributor
        {
            get
            {
                if (_taskStartedEventDistributorClass == null)
                {
                    _taskStartedEventDistributorClass = new TaskStartedEventDistributorClass(BasicFrame, this);
                }
                return _taskStartedEventDistributorClass;
            }
        }

        private TaskFinishedEventDistributorClass _taskFinishedEventDistributorClass;
        private TaskFinishedEventDistributorClass TaskFinishedEventDistributor
        {
            get
            {
                if (_taskFinishedEventDistributorClass == null)
                {
                    _taskFinishedEventDistributorClass = new TaskFinishedEventDistributorClass(BasicFrame, this);
                }
                return _taskFinishedEventDistributorClass;
            }
        }

        /// <summary>
        /// Adapts TaskStarted to the distributor. The event parameter is ignored, and the owning
        /// task is passed as the sender.
        /// </summary>
        private class TaskStartedEventDistributorClass : AEventDistributor<TaskStarted, object>
        {
            private IAsyncTask _sender;

            public TaskStartedEventDistributorClass(IBasicFrame basicFrame, IAsyncTask sender)
                : base(basicFrame)
            {
                _sender = sender;
            }

            protected override void RaiseEvent(TaskStarted eventDelegate, object eventParameters)
            {
                eventDelegate(_sender);
            }
        }

        /// <summary>
        /// Passes the owning task and the ITaskResult on to each TaskFinished handler.
        /// </summary>
        private class TaskFinishedEventDistributorClass : AEventDistributor<TaskFinished, ITaskResult>
        {
            private IAsyncTask _sender;

            public TaskFinishedEventDistributorClass(IBasicFrame basicFrame, IAsyncTask sender)
                : base(basicFrame)
            {
                _sender = sender;
            }

            protected override void RaiseEvent(TaskFinished eventDelegate, ITaskResult eventParameters)
            {
                eventDelegate(_sender, eventParameters);
            }
        }

        /// <summary>
        /// Subscribes to trackCancel.OnCancel at once, so a null trackCancel fails here with a
        /// NullReferenceException.
        /// </summary>
        public AAsyncTask(IBasicFrame bf, string name, object parameters, ITrackCancel trackCancel,
            ApartmentStateGI apartmentState, bool providesDurationInformation, bool sendTaskStatusMessages)
            : base(bf, name, parameters, providesDurationInformation)
        {
            _apartmentState = apartmentState;
            _trackCancel = trackCancel;
            _trackCancel.OnCancel += _trackCancel_OnCancel;
            _sendTaskStatusMessages = sendTaskStatusMessages;
        }

        /// <summary>
        /// Both times stay DateTime.MinValue until Execute sets the start time and the worker's
        /// finally block sets the finish time.
        /// </summary>
        public override sealed DateTime ExecutionFinishedTime
        {
            get { return _executionFinishedTime; }
        }

        public override sealed DateTime ExecutionStartTime
        {
            get { return _executionStartTime; }
        }

        /// <summary>
        /// Runs on whatever thread raises the cancel, and acts only while the worker exists and the
        /// status is Running. Progress calculation stops first. Abort then raises a thread-abort
        /// exception in the worker, which ExecuteAsyncDoWork records as Canceled. A cancel before
        /// Execute, or after the task has Finished, does nothing.
        /// </summary>
        private void _trackCancel_OnCancel()
        {
            if ((executeThread != null) && (TaskStatus == TaskStatus.Running))
            {
                StopProgressCalculation();
                executeThread.Abort();
            }
        }

        public ITrackCancel TrackCancel
        {
            get { return _trackCancel; }
        }

        /// <summary>
        /// A task runs once only; a second call after the status leaves New throws.
        /// </summary>
        private void ExecuteAsync()
        {
            if (TaskStatus != TaskStatus.New)
            {
                throw (new NotSupportedException("Task already started."));
            }
            // The status is set before the thread starts, so a cancel that arrives right after the
            // start already sees Running and aborts the thread.
            _taskStatus = TaskStatus.Running;
            executeThread = Global.Core.TaskManagement.ThreadFactory.Create(ExecuteAsyncDoWork, _apartmentState, true);
            executeThread.Start();
        }

        #region Execution

        /// <summary>
        /// STA is only the field default; the constructor always overwrites it with its argument.
        /// </summary>
        private ApartmentStateGI _apartmentState = ApartmentStateGI.STA;
        private DateTime _executionFinishedTime = DateTime.MinValue;
        private DateTime _executionStartTime = DateTime.MinValue;

        #region ExecuteAsync

        /// <summary>
        /// Filled by the subclass's work. If the work never sets TaskResultType, the task ends as
        /// Unsuccessful because that is the default.
        /// </summary>
        protected class ExecuteAsyncResult
        {
            public TaskResultType TaskResultType
            {
                get { return _taskResultType; }
                set { _taskResultType = value; }
            }

            public object Results
            {
                get { return _results; }
                set { _results = value; }
            }

            private TaskResultType _taskResultType = TaskResultType.Unsuccessful;
            private object _results;

            public ExecuteAsyncResult()
            {
            }
        }

        protected delegate void ExecuteAsyncStarted(ExecuteAsyncResult executeAsyncResult);

        protected event ExecuteAsyncStarted OnExecuteAsyncStarted;

        protected abstract void AAsyncTask_OnExecuteAsyncStarted(ExecuteAsyncResult executeAsyncResult);

        private void ExecuteAsyncDoWork()
        {
            var executeAsyncResult = new ExecuteAsyncResult();
            try
            {
                // The handler is hooked only in Execute. With no handler, neither the started
                // event nor the work runs, but the finally block still reports an Unsuccessful
                // finish.
                if (OnExecuteAsyncStarted != null)
                {
                    TaskStarted();
                    if (_sendTaskStatusMessages)
                    {
                        TaskMessage(Texts.TaskManagement_AAsyncTask_MessageStarted + " " + Name + Environment.NewLine);
                    }
                    OnExecuteAsyncStarted(executeAsyncResult);
                }
            }
            catch (Exception ex)
            {
                // An abort from the cancel handler lands here. ResetAbort stops the abort from
                // being rethrown at the end of the catch, so the finally block can report Canceled
                // with the exception as the result.
                if (Global.Core.TaskManagement.ThreadManager.IsThreadAbortException(ex))
                {
                    Global.Core.TaskManagement.ThreadManager.ResetAbort();
                    executeAsyncResult.TaskResultType = TaskResultType.Canceled;
                    executeAsyncResult.Results = ex;
                }
                else
                {
                    // Any other exception becomes a task message and an Unsuccessful result,
                    // instead of escaping the worker thread.
                    TaskMessage(BasicFrame.EH.GetExceptionMessage(ex));
                    executeAsyncResult.TaskResultType = TaskResultType.Unsuccessful;
                    executeAsyncResult.Results = ex;
                }
            }
            finally
            {
                // Runs for every outcome. The switch below picks the closing message text by
                // result type.
                StopProgressCalculation();
                var msgResult = "";
                switch (executeAsyncResult.TaskResultType)
                {
                    case TaskResultType.Canceled:
                        msgResult = Texts.TaskManagement_AAsyncTask_MessageFinishedCanceled;
                        break;
                    case TaskResultType.Successful:
                        // Only a successful task that provides duration information is pinned to
                        // 100 percent.
                        if (ProvidesDurationInformation)
                        {
                            SetFinishedPercentage(100); //prevent finished percentage going below 100 percent
                        }
                        msgResult = Texts.TaskManagement_AAsyncTask_MessageFinishedSuccessful;
                        break;
                    case TaskResultType.Unsuccessful:
                        msgResult = Texts.TaskManagement_AAsyncTask_MessageFinishedUnsuccessful;
                        break;
                }
                // The finish time and the Finished status are set before OnTaskFinished is
                // distributed, so its handlers see the final state.
                _executionFinishedTime = DateTime.Now;
                _taskStatus = TaskStatus.Finished;
                if (_sendTaskStatusMessages)
                {
                    TaskMessage(msgResult + " " + Name + Environment.NewLine);
                }
                TaskFinished(new TaskResult(this, executeAsyncResult.Results, executeAsyncResult.TaskResultType));
            }
        }

        #endregion

        /// <summary>
        /// Returns silently when CanExecute is false. If CanExecute allows a second call,
        /// ExecuteAsync throws NotSupportedException because the status has left New.
        /// </summary>
        public void Execute()
        {
            if (!CanExecute)
            {
                return;
            }
            _executionStartTime = DateTime.Now;
            // This hook is what makes ExecuteAsyncDoWork run the subclass's work. Without it, the
            // task finishes at once as Unsuccessful.
            OnExecuteAsyncStarted += AAsyncTask_OnExecuteAsyncStarted;
            ExecuteAsync();
        }

        #endregion Execution

        #region Events

        private void TaskStarted()
        {
            // With no subscribers the delegate is null, and DistributeAsync returns without
            // starting a thread.
            TaskStartedEventDistributor.DistributeAsync(OnTaskStarted, null);
        }

        public event TaskStarted OnTaskStarted;

        private void TaskFinished(ITaskResult taskResult)
        {
            TaskFinishedEventDistributor.DistributeAsync(OnTaskFinished, taskResult);
        }

        public event TaskFinished OnTaskFinished;

        #endregion Events
    }
}
