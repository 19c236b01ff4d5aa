/*
 * Base for long-running tasks that report messages, progress and duration estimates to listeners.
 * Messages are kept in a locked list. Like progress changes, they are handed to event distributors
 * that are built on first use and tied to the task's basic frame. A subclass calls
 * StartProgressCalculation with a step count, advances the returned container and calls
 * StopProgressCalculation when done; in between, a timer turns the container into a percentage and
 * a total-time estimate. Steps that wait for input are marked through a bool property and ended by
 * FinishCurrentStep, which raises CurrentStepFinishing. Start and finish times come from the
 * subclass and drive every duration figure.
 */
using System;
using System.Collections.Generic;
using GARDETOR.Common.Core.Data;
using System.Collections;
using System.Threading;

namespace GARDETOR.Common.Core.TaskManagement
{
    public abstract partial class ATask : ITask
    {
        #region Private fields

        /// <summary>
        /// Guarded by locking the list itself; readers get a copy through Messages.
        /// </summary>
        IList<string> _messages = new List<string>();
        string _name = "";
        double _finishedPercentage;
        private object _finishedPercentageLock = new object();

        /// <summary>
        /// Observable flag named WaitingForInputToFinishCurrentStep, false at start;
        /// FinishCurrentStep clears it.
        /// </summary>
        private GARDETOR.Common.Core.Data.IProperty<bool> _taskPendingForCurrentStepToFinish = new GARDETOR.Common.Core.Data.Property<bool>("WaitingForInputToFinishCurrentStep", false);

        private GARDETOR.Common.Core.IBasicFrame _basicFrame;

        ITimer timer;

        private TaskMessageEventDistributorClass _taskMessageEventDistributor;
        private TaskProgressChangedEventDistributorClass _taskProgressChangedEventDistributor;

        private object _parameters;
        private bool _providesDurationInformation;
        private object _tag;

        /// <summary>
        /// Volatile, so every read sees the latest write without taking a lock.
        /// </summary>
        protected volatile TaskStatus _taskStatus;

        /// <summary>
        /// MaxValue stands for no estimate yet; only TimerTick replaces it, and only once progress
        /// is above zero.
        /// </summary>
        private TimeSpan _estimatedExecutionDuration = TimeSpan.MaxValue;
        private object _estimatedExecutionDurationLock = new object();

        #endregion

        #region Public constructors

        public ATask(GARDETOR.Common.Core.IBasicFrame bf, string name, object parameters, bool providesDurationInformation)
        {
            // Goes through the setter, which first creates a default frame and then updates it
            // from bf.
            this.BasicFrame = bf;
            _name = name;
            _parameters = parameters;
            _providesDurationInformation = providesDurationInformation;
        }

        #endregion

        #region Descructor

        /// <summary>
        /// Disposes the progress timer if one was created.
        /// </summary>
        ~ATask()
        {
            this.StopProgressCalculation();
        }

        #endregion

        #region Protected methods

        protected void TaskMessage(string message)
        {
            // The lock covers only the add; distribution happens outside it, so listeners never
            // run while the list is held.
            lock (_messages)
            {
                _messages.Add(message);
            }

            this.TaskMessageEventDistributor.DistributeAsync(OnTaskMessage, message);
        }

        protected void TaskProgressChanged()
        {
            this.TaskProgressChangedEventDistributor.DistributeAsync(this.OnTaskProgressChanged, null);
        }

        private class TaskMessageEventDistributorClass : AEventDistributor<TaskMessage, string>
        {
            ITask _sender;

            public TaskMessageEventDistributorClass(GARDETOR.Common.Core.IBasicFrame basicFrame, ITask sender)
                : base(basicFrame)
            {
                _sender = sender;
            }

            /// <summary>
            /// Listeners get the task as sender, not the distributor.
            /// </summary>
            protected override void RaiseEvent(TaskMessage eventDelegate, string eventParameters)
            {
                eventDelegate(_sender, eventParameters);
            }
        }

        private class TaskProgressChangedEventDistributorClass : AEventDistributor<TaskProgressChanged, object>
        {
            ITask _sender;

            public TaskProgressChangedEventDistributorClass(GARDETOR.Common.Core.IBasicFrame basicFrame, ITask sender)
                : base(basicFrame)
            {
                _sender = sender;
            }

            protected override void RaiseEvent(TaskProgressChanged eventDelegate, object eventParameters)
            {
                // The progress event carries only the sender; the parameter object is ignored.
                eventDelegate(_sender);
            }
        }

        private TaskMessageEventDistributorClass TaskMessageEventDistributor
        {
            get
            {
                // Built on first use with the task's basic frame and the task as sender.
                if (_taskMessageEventDistributor == null)
                {
                    _taskMessageEventDistributor = new TaskMessageEventDistributorClass(BasicFrame, this);
                }

                return _taskMessageEventDistributor;
            }
        }

        private TaskProgressChangedEventDistributorClass TaskProgressChangedEventDistributor
        {
            get
            {
                if (_taskProgressChangedEventDistributor == null)
                {
                    _taskProgressChangedEventDistributor = new TaskProgressChangedEventDistributorClass(BasicFrame, this);
                }

                return _taskProgressChangedEventDistributor;
            }
        }


        #endregion

        #region Public events

        public event TaskMessage OnTaskMessage;

        public event TaskProgressChanged OnTaskProgressChanged;

        #endregion

        #region Public properties

        public TimeSpan CurrentExecutionDuration
        {
            get
            {
                // New and Initialized return MinValue as a not-started marker; any status without
                // a case throws NotImplementedException.
                switch (this.TaskStatus)
                {
                    case TaskStatus.New:
                    case TaskStatus.Initialized:
                        return TimeSpan.MinValue;

                    case TaskStatus.Running:
                        // Compares local wall-clock time with the subclass's start time.
                        return DateTime.Now - this.ExecutionStartTime;

                    case TaskStatus.Finished:
                        return this.ExecutionFinishedTime - this.ExecutionStartTime;

                    default:
                        throw new NotImplementedException();
                }
            }
        }

        public TimeSpan EstimatedExecutionDuration
        {
            get
            {
                lock (_estimatedExecutionDurationLock)
                {
                    return _estimatedExecutionDuration;
                }
            }
        }

        /// <summary>
        /// Before start, when there is no execution duration yet, the whole estimate remains.
        /// </summary>
        public TimeSpan EstimatedRemainingExecutionDuration
        {
            get
            {
                TimeSpan currentExecutionDuration = this.CurrentExecutionDuration;
                // Example: an estimate of 8000 ms after 2000 ms of running leaves 6000 ms.
                if (currentExecutionDuration == TimeSpan.MinValue)
                {
                    return this.EstimatedExecutionDuration;
                }
                return this.EstimatedExecutionDuration - currentExecutionDuration;
            }
        }

        protected void SetFinishedPercentage(double finishedPercentage)
        {
            // Values above 100 are capped at 100; lower values, including negatives, are stored as
            // given.
            lock (_finishedPercentageLock)
            {
                _finishedPercentage = finishedPercentage;

                if (_finishedPercentage > 100)
                {
                    _finishedPercentage = 100;
                }
            }

            // Raised after the lock is released, on every call, even when the value did not
            // change.
            this.TaskProgressChanged();
        }

        public double FinishedPercentage
        {
            get
            {
                return _finishedPercentage;
            }
        }

        public IList Messages
        {
            get
            {
                lock (_messages)
                {
                    // Returns a copy, so callers can enumerate it while new messages keep
                    // arriving.
                    return new List<string>(_messages);
                }
            }
        }

        public string Name
        {
            get
            {
                return _name;
            }
        }

        public object Parameters
        {
            get
            {
                return _parameters;
            }
        }

        public bool ProvidesDurationInformation
        {
            get
            {
                return _providesDurationInformation;
            }
        }

        public object Tag
        {
            get
            {
                return _tag;
            }
            set
            {
                _tag = value;
            }
        }

        public TaskStatus TaskStatus
        {
            get
            {
                return _taskStatus;
            }
        }

        public GARDETOR.Common.Core.IBasicFrame BasicFrame
        {
            get
            {
                if (_basicFrame == null)
                {
                    // Created on first read, so the property never returns null.
                    _basicFrame = GARDETOR.Global.Core.BasicFrameFactory.Create();
                }

                return _basicFrame;
            }
            set
            {
                // Never replaces the stored frame: the current frame, created if needed, is
                // updated from value.
                this.BasicFrame.UpdateClass(value);
            }
        }

        public GARDETOR.Common.Core.Data.IProperty<bool> WaitingForInputToFinishCurrentStep
        {
            get
            {
                return _taskPendingForCurrentStepToFinish;
            }
        }

        #endregion

        #region ITask Members

        public abstract DateTime ExecutionFinishedTime
        {
            get;
        }

        public abstract DateTime ExecutionStartTime
        {
            get;
        }

        #endregion ITask Members

        private bool _canExecute = true;

        #region Implementation of ITask

        public virtual bool CanExecute
        {
            get
            {
                return _canExecute;
            }
            protected set
            {
                // CanExecuteChanged fires only on a real change.
                if (value == _canExecute)
                {
                    return;
                }

                _canExecute = value;
                this.CanExecuteChanged?.Invoke(this, value);
            }
        }

        #endregion

        #region Protected methods

        /// <summary>
        /// Shared between the task, which advances CurrentValue, and the timer callback, which
        /// reads both values; volatile fields let those reads see the latest writes.
        /// </summary>
        protected class ProgressContainer
        {
            private volatile int _maximumValue;
            private volatile int _currentValue;

            public int MaximumValue
            {
                get
                {
                    return _maximumValue;
                }
                set
                {
                    _maximumValue = value;
                }
            }

            public int CurrentValue
            {
                get
                {
                    return _currentValue;
                }
                set
                {
                    _currentValue = value;
                }
            }

            public void IncrementValue()
            {
                int currentValue = this.CurrentValue + 1;
                this.CurrentValue = currentValue;
            }

            public ProgressContainer(int maximumValue)
            {

                _maximumValue = maximumValue;
            }
        }

        /// <summary>
        /// Ends the step that waits for input and hands its data to the CurrentStepFinishing handlers.
        /// </summary>
        public virtual void FinishCurrentStep(object stepData)
        {
            // Cleared before the handlers run, so they already see the step as no longer waiting.
            _taskPendingForCurrentStepToFinish.Value = false;
            FireCurrentStepFinishing(stepData);
        }

        protected void FireCurrentStepFinishing(object stepData)
        {
            if (this.CurrentStepFinishing != null)
            {
                this.CurrentStepFinishing( this, stepData);
            }
        }

        protected ProgressContainer StartProgressCalculation(int maxSteps)
        {
            ProgressContainer progressContainer = new ProgressContainer(maxSteps);

            // Without duration information no timer starts and no progress event fires; the
            // container is still returned so callers can advance it the same way.
            if (_providesDurationInformation == false)
            {
                return progressContainer;
            }

            // Resets to 0 % and raises a progress event before the first tick.
            this.SetFinishedPercentage(0);

            // TimeSpan(long) counts ticks, so the period argument is 500 ticks; the container is
            // the state object that TimerTick receives.
            timer = GARDETOR.Global.Core.TaskManagement.TimerFactory.Create(new TimerCallback(TimerTick), new TimeSpan(0), new TimeSpan(500), progressContainer);

            return progressContainer;
        }

        private void TimerTick(object eventArgs)
        {
            ProgressContainer progressConainer = eventArgs as ProgressContainer;

            // Example: 5 of 20 steps gives 25 %. A MaximumValue of zero makes the double division
            // yield infinity or NaN instead of throwing.
            double finishedPercentage = ((double)progressConainer.CurrentValue / (double)progressConainer.MaximumValue) * 100;

            lock (this._estimatedExecutionDurationLock)
            {
                // Milliseconds per percent times 100 is the total time in milliseconds. Example:
                // 2000 ms at 25 % gives 8000 ms. At 0 % there is no estimate yet, so it is kept.
                if (finishedPercentage > 0)
                {
                    this._estimatedExecutionDuration = TimeSpan.FromMilliseconds(100 * Math.Ceiling(this.CurrentExecutionDuration.TotalMilliseconds / finishedPercentage));
                }
            }

            // Called on every tick, so listeners get a progress event on each tick even when
            // nothing advanced.
            this.SetFinishedPercentage(finishedPercentage);
        }

        protected void StopProgressCalculation()
        {
            // Does nothing when StartProgressCalculation created no timer, as happens when
            // ProvidesDurationInformation is false.
            if (timer != null)
            {
                timer.Dispose();
            }
        }

        public event CurrentStepFinishingDelegate CurrentStepFinishing;

        #endregion

        public event TaskEventsCanExecuteChanged CanExecuteChanged;
    }
}
