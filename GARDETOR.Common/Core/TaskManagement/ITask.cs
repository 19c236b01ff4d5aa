/*
 * Common task contract: name, parameters, status and a settable Tag; start and finish times with
 * current, estimated and remaining durations; progress as a percentage; collected messages; and
 * step-wise input through WaitingForInputToFinishCurrentStep, FinishCurrentStep and the
 * CurrentStepFinishing event.
 */
using System;
using GARDETOR.Common.Core.Data;
using System.Collections;

namespace GARDETOR.Common.Core.TaskManagement
{
    public interface ITask : IBasic, ITaskEvents
    {
        Boolean    CanExecute                       { get; }
        TimeSpan   CurrentExecutionDuration         { get; }
        TimeSpan   EstimatedExecutionDuration       { get; }
        TimeSpan   EstimatedRemainingExecutionDuration { get; }
        DateTime   ExecutionFinishedTime            { get; }
        DateTime   ExecutionStartTime               { get; }
        double     FinishedPercentage               { get; }
        /// <summary>
        /// Messages is a non-generic IList, so its entries are typed as object.
        /// </summary>
        IList      Messages                         { get; }
        String     Name                             { get; }
        Object     Parameters                       { get; }
        Boolean    ProvidesDurationInformation { get; }
        Object     Tag                              { get; set; }
        TaskStatus TaskStatus                       { get; }

        IProperty<Boolean> WaitingForInputToFinishCurrentStep { get; }

        //---------------------------------------

        void FinishCurrentStep(Object stepData);

        event CurrentStepFinishingDelegate CurrentStepFinishing;
    }
}
