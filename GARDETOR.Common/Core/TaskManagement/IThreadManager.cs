/*
 * Wraps thread-level calls behind an interface: sleeping, recognizing an abort exception and
 * resetting an abort.
 */
#region Using Directives

using System;

#endregion Using Directives

namespace GARDETOR.Common.Core.TaskManagement
{
    public interface IThreadManager
    {
        bool IsThreadAbortException(Exception e);
        void ResetAbort();
        void Sleep(TimeSpan timeout);
    }
}
