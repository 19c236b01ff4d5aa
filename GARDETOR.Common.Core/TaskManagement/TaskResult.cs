/*
 * Immutable record of a task, its result object and its result type, set once in the constructor.
 */
using System;

namespace GARDETOR.Common.Core.TaskManagement
{
    public class TaskResult : ITaskResult
    {
        private ITask _task;
        private object _results;
        private TaskResultType _taskResultType;

        public ITask Task
        {
            get
            {
                return _task;
            }
        }

        public object Results
        {
            get
            {
                return _results;
            }
        }

        public TaskResultType TaskResultType
        {
            get
            {
                return _taskResultType;
            }
        }

        public TaskResult(ITask task, object results, TaskResultType taskResultType)
        {
            _task = task;
            _results = results;
            _taskResultType = taskResultType;
        }


        public TimeSpan ExecutionDuration
        {
            get 
            {
                // Not stored: it is read from the task on every call, so it reflects the task's
                // times at that moment, and a null task throws.
                return this.Task.ExecutionFinishedTime - this.Task.ExecutionStartTime;
            }
        }
    }
}
