/*
 * Describes a disposable timer. Period reports its repeat interval, and Change sets both the start
 * delay and the period at once.
 */
#region Using Directives

using System;

#endregion Using Directives

namespace GARDETOR.Common.Core.TaskManagement
{
    public interface ITimer : IDisposable
    {
        #region Properties

        TimeSpan Period { get; }

        #endregion Properties

        #region Methods

        void Change(TimeSpan delayStartTimeSpan, TimeSpan period);

        #endregion Methods
    }
}
