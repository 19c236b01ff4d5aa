/*
 * Outcome of a task run: the task, its result type, a results object and the execution duration.
 */
using System;

namespace GARDETOR.Common.Core.TaskManagement
{
    public interface ITaskResult
    {
        Object Results { get; }
        ITask Task { get; }
        TaskResultType TaskResultType { get; }
        TimeSpan ExecutionDuration { get; }
    }
}
