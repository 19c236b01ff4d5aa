/*
 * Disposable named mutex with WaitOne and ReleaseMutex.
 */
using System;

namespace GARDETOR.Common.Core.TaskManagement
{
    public interface IMutexNamed : IDisposable
    {
        String Name { get; }

        //---------------------------------------

        void WaitOne();
        void ReleaseMutex();
    }
}
