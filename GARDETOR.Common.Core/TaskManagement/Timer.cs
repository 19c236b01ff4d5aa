/*
 * Wraps System.Threading.Timer. It brings the start delay and period into the millisecond range
 * that timer accepts, then forwards each tick to the caller's callback with userData as state.
 */
using System;
using System.Threading;

namespace GARDETOR.Common.Core.TaskManagement
{
  internal class Timer : ITimer
  {
    #region Member

    private readonly System.Threading.Timer _timer;
    private readonly TimerCallback _timerCallback;
    private TimeSpan _period = TimeSpan.MinValue;
    private bool _disposed;

    #endregion

    public Timer(TimerCallback timerCallback, TimeSpan delayStartTimeSpan, TimeSpan period, object userData)
    {
      this._timerCallback = timerCallback;

      // A negative delay becomes -1 ms, which keeps the timer from starting until Change is
      // called. A delay over int.MaxValue ms, such as 30 days (2,592,000,000 ms), is cut to
      // int.MaxValue, about 24.8 days.
      if (delayStartTimeSpan.TotalMilliseconds < 0)
      {
        delayStartTimeSpan = new TimeSpan(0, 0, 0, 0, -1);
      }
      else if (delayStartTimeSpan.TotalMilliseconds > int.MaxValue)
      {
        delayStartTimeSpan = new TimeSpan(0, 0, 0, 0, int.MaxValue);
      }

      // A period of zero or less becomes -1 ms, so the timer fires only once, after the delay.
      if (period.TotalMilliseconds <= 0)
      {
        this._period = new TimeSpan(0, 0, 0, 0, -1);
      }
      else if (period.TotalMilliseconds > int.MaxValue)
      {
        this._period = new TimeSpan(0, 0, 0, 0, int.MaxValue);
      }
      else
      {
        this._period = period;
      }

      this._timer = new System.Threading.Timer(this.Callback, userData, delayStartTimeSpan, this._period);
    }

    #region ITimer

    public TimeSpan Period
    {
      get { return this._period; }
    }

    /// <summary>
    /// Both values go to the timer unchanged, and Period then reports this period.
    /// </summary>
    public void Change(TimeSpan delayStartTimeSpan, TimeSpan period)
    {
      this._period = period;

      this._timer.Change(delayStartTimeSpan, period);
    }

    #endregion

    #region IDisposable

    public void Dispose()
    {
      // The lock and the flag make concurrent or repeated calls dispose the timer only once.
      lock (this._timer)
      {
        if (this._disposed)
        {
          return;
        }

        this._disposed = true;

        this._timer.Dispose();
      }
    }

    #endregion

    #region Private Members

    private void Callback(object state)
    {
      this._timerCallback(state);
    }

    #endregion
  }
}
