/*
 * Creates a new Timer for each request, passing on the callback, delay, period and user data
 * unchanged.
 */
using System;
using System.Threading;

namespace GARDETOR.Common.Core.TaskManagement
{
  internal class TimerFactory : ITimerFactory
  {
    #region ITimerFactory

    public ITimer Create(TimerCallback timerCallback, TimeSpan delayStartTimeSpan, TimeSpan period, object userData)
    {
      return new Timer(timerCallback, delayStartTimeSpan, period, userData);
    }

    #endregion
  }
}
