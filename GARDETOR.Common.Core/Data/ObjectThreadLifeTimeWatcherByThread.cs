/*
 * Treats the watched object as expired as soon as it is read from any thread other than the one
 * that created the watcher. The creating thread's managed ID is recorded once and compared on
 * every read.
 */
using System;

namespace GARDETOR.Common.Core.Data
{
    public class ObjectThreadLifeTimeWatcherByThread<T> : IObjectLifeTimeWatcher<T>
    {
        private T _watchedObject;
        private int _threadID;

        public ObjectThreadLifeTimeWatcherByThread(T watchedObject)
        {
            this._watchedObject = watchedObject;
            this._threadID = Global.Core.TaskManagement.ThreadFactory.CurrentThread.ManagedThreadID;
        }

        public bool ObjectExpired
        {
            get
            {
                // For example, created on thread 5: a read on thread 5 gives false, and a read on
                // thread 7 gives true. The stored ID never changes.
                return !Global.Core.TaskManagement.ThreadFactory.CurrentThread.ManagedThreadID.Equals(this._threadID);
            }
        }

        public T WatchedObject
        {
            get { return this._watchedObject; }
        }
    }
}
