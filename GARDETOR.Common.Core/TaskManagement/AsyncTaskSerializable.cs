/*
 * Holds a task's name, messages, timing and progress as plain values and exposes them through
 * IAsyncTask. All values are fixed at construction except Tag and BasicFrame. It always reports
 * Running, no finish time, no parameters and no TrackCancel. It cannot execute: CanExecute is
 * false, and Execute and FinishCurrentStep throw NotSupportedException. Its events are declared,
 * but this class never raises them.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using GARDETOR.Common.Core.Data;
using GARDETOR.Common.Core.TaskManagement;

namespace GARDETOR.Common.Core.TaskManagement
{
    public class AsyncTaskSerializable : IAsyncTask
    {
        private string _taskName;
        private List<string> _taskMessages = new List<string>();
        private bool _providesDurationInformation;
        private DateTime _executionStartTime;
        private TimeSpan _currentExecutionDuration;
        private TimeSpan _estimatedExecutionDuration;
        private double _finishedPercentage;
        private object _tag;
        private IBasicFrame _basicFrame;
        /// <summary>
        /// Starts false, and this class never changes it.
        /// </summary>
        public IProperty<bool> WaitingForInputToFinishCurrentStep { get; } = new Property<bool>("WaitingForInputToFinishCurrentStep", false);

        /// <summary>
        /// taskMessages may be null. Each item is cast to string, so a non-string item throws
        /// InvalidCastException.
        /// </summary>
        public AsyncTaskSerializable(string taskName, IEnumerable taskMessages, bool providesDurationInformation,
            DateTime executionStartTime, TimeSpan currentExecutionDuration, TimeSpan estimatedExecutionDuration, double finishedPercentage, object tag)
        {
            _taskName = taskName;
            if (taskMessages != null)
            {
                foreach (string message in taskMessages)
                {
                    _taskMessages.Add(message);
                }
            }
            _providesDurationInformation = providesDurationInformation;
            _executionStartTime = executionStartTime;
            _currentExecutionDuration = currentExecutionDuration;
            _estimatedExecutionDuration = estimatedExecutionDuration;
            _finishedPercentage = finishedPercentage;
            _tag = tag;
        }

        #region IAsyncTask Members

        public void Execute()
        {
            throw new NotSupportedException();
        }

        public ITrackCancel TrackCancel
        {
            get { return null; }
        }

        #endregion

        #region ITask Members

        public bool CanExecute
        {
            get { return false; }
        }

        public TimeSpan CurrentExecutionDuration
        {
            get { return _currentExecutionDuration; }
        }

        public TimeSpan EstimatedExecutionDuration
        {
            get { return _estimatedExecutionDuration; }
        }

        public TimeSpan EstimatedRemainingExecutionDuration
        {
            // Derived from the two stored spans. For example, an estimate of 10 minutes and a
            // current duration of 4 minutes give 6 minutes. The result is negative once the
            // current duration passes the estimate.
            get { return (_estimatedExecutionDuration - CurrentExecutionDuration); }
        }

        public DateTime ExecutionFinishedTime
        {
            get { return (DateTime.MinValue); }
        }

        public DateTime ExecutionStartTime
        {
            get { return _executionStartTime; }
        }

        public double FinishedPercentage
        {
            get { return _finishedPercentage; }
        }

        /// <summary>
        /// Returns the internal list itself, so adding to it changes this object's messages.
        /// </summary>
        public IList Messages
        {
            get { return _taskMessages; }
        }

        public string Name
        {
            get { return _taskName; }
        }

        public object Parameters
        {
            get { return null; }
        }

        public bool ProvidesDurationInformation
        {
            get { return _providesDurationInformation; }
        }

        public object Tag
        {
            get { return _tag; }
            set { _tag = value; }
        }

        /// <summary>
        /// Stays Running whatever the stored finished percentage is.
        /// </summary>
        public TaskStatus TaskStatus
        {
            get { return (TaskStatus.Running); }
        }

        #endregion ITask Members

        public virtual void FinishCurrentStep(object stepData)
        {
            throw new NotSupportedException();
        }

        #region ITaskEvents Members

        public event TaskEventsCanExecuteChanged CanExecuteChanged;

        public event TaskMessage OnTaskMessage;

        public event TaskProgressChanged OnTaskProgressChanged;

        public event CurrentStepFinishingDelegate CurrentStepFinishing;

        public event TaskFinished OnTaskFinished;

        public event TaskStarted OnTaskStarted;

        #endregion ITaskEvents Members

        #region IBasic Members

        /// <summary>
        /// Null until set; unlike the other BasicFrame properties, nothing creates a frame on first
        /// access.
        /// </summary>
        public IBasicFrame BasicFrame
        {
            get { return _basicFrame; }
            set { _basicFrame = value; }
        }

        #endregion IBasic Members
    }
}
