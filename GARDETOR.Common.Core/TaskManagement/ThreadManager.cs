/*
 * Passes abort checks, abort reset and sleeping through to System.Threading.Thread for callers of
 * IThreadManager.
 */
using System;
using System.Threading;
using GARDETOR.Common.Core.Data;

namespace GARDETOR.Common.Core.TaskManagement
{
  class ThreadManager : IThreadManager
  {
    #region IThreadManager

    public bool IsThreadAbortException(Exception e)
    {
      return e is ThreadAbortException;
    }

    /// <summary>
    /// Thread.ResetAbort only succeeds on a thread that is currently being aborted.
    /// </summary>
    public void ResetAbort()
    {
      System.Threading.Thread.ResetAbort();
    }

    public void Sleep(TimeSpan timeout)
    {
      System.Threading.Thread.Sleep(timeout);
    }

    #endregion
  }
}
