/*
 * Creates an ITimer from this namespace's TimerCallback, a start delay, a period and an object of
 * the type the callback takes.
 */
#region Using Directives

using System;

#endregion Using Directives

namespace GARDETOR.Common.Core.TaskManagement
{
    public interface ITimerFactory
    {
        ITimer Create(TimerCallback timerCallback, TimeSpan delayStartTimeSpan, TimeSpan period, object userData);
    }
}
