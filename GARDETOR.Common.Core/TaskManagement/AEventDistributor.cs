/*
 * Delivers an event to its subscribers on separate threads, passing each thread its delegate and
 * parameters through a shared dictionary keyed by managed thread id. DistributeAsync starts a
 * thread, stores the entry for it and runs DoDistribution there; DistributeSync stores the entry
 * under the calling thread's id and runs DoDistribution on the calling thread. DoDistribution
 * raises a single subscriber directly; for several, it starts one thread per subscriber and waits
 * for them. An inner controller tracks the live threads. CancelDistribution, also run by the
 * finalizer, aborts them and makes later distribution calls return without doing anything.
 */
using System;
using System.Collections.Generic;
using GARDETOR.Common.Core;
using GARDETOR.Common.Core.Resources;

namespace GARDETOR.Common.Core.TaskManagement
{
    public abstract class AEventDistributor<EventDelegateType, EventParameterType> : IBasic
    {
        /// <summary>
        /// The delegate and parameters for one thread. DoDelegate and DoDistribution find it by the
        /// current thread's managed id.
        /// </summary>
        private class ParameterSet
        {
            private EventParameterType _eventParameters;
            public EventParameterType EventParameters
            {
                get { return _eventParameters; }
            }
            private EventDelegateType _delegate;
            public EventDelegateType Delegate
            {
                get { return _delegate; }
            }
            public ParameterSet(EventParameterType eventParameters, EventDelegateType del)
            {
                _eventParameters = eventParameters;
                _delegate = del;
            }            
        }
       
        #region AsyncThreadController

        /// <summary>
        /// Registry of distribution threads, keyed by managed thread id and guarded by lockObject.
        /// Adding a thread whose id is already present, or removing an absent one, is ignored.
        /// </summary>
        private class AsyncThreadController : IBasic
        {
            private IBasicFrame _basicFrame;
            public IBasicFrame BasicFrame
            {
                get
                {
                    if (_basicFrame == null)
                    {
                        _basicFrame = Global.Core.BasicFrameFactory.Create();
                    }
                    return _basicFrame;
                }
                set { BasicFrame.UpdateClass(value); }
            }

            private Dictionary<int, IThread> runningThreads = new Dictionary<int, IThread>();
            private object lockObject = new object();
            private int addedThreadCounter;
            private int removedThreadCounter;

            public AsyncThreadController(IBasicFrame bfc)
            {
                BasicFrame = bfc;
            }

            public void AddThread(IThread thread)
            {
                lock (lockObject)
                {
                    if (thread != null)
                    {
                        if (!runningThreads.ContainsKey(thread.ManagedThreadID))
                        {
                            runningThreads.Add(thread.ManagedThreadID, thread);
                            addedThreadCounter++;
                        }
                    }
                }
            }

            public void RemoveThread(IThread thread)
            {
                lock (lockObject)
                {
                    if (thread != null)
                    {
                        if (runningThreads.ContainsKey(thread.ManagedThreadID))
                        {
                            runningThreads.Remove(thread.ManagedThreadID);
                            removedThreadCounter++;
                        }
                    }
                }
            }

            public void CancelAllThreads()
            {
                lock (lockObject)
                {
                    // Loops over a copy of the keys because entries are removed inside the loop.
                    foreach (int key in new List<int>(runningThreads.Keys))
                    {
                        try
                        {
                            // The calling thread is skipped so that a cancel made from within a
                            // distribution thread does not abort itself. Its entry stays in the
                            // registry.
                            if (key == Global.Core.TaskManagement.ThreadFactory.CurrentThread.ManagedThreadID)
                            {
                                continue;
                            }
                            var thread = runningThreads[key];                            
                            // A failing Abort is swallowed, so the remaining threads are still
                            // aborted and removed.
                            try
                            {
                                BasicFrame.DebugLogger.LogLine("Aborting thread " + key + "...");
                                thread.Abort();
                            }
                            catch
                            {
                            }
                            runningThreads.Remove(key);
                        }
                        catch
                        {
                        }
                    }
                }
            }
        }
        #endregion AsyncThreadController

        private IBasicFrame _basicFrame;
        public IBasicFrame BasicFrame
        {
            get
            {
                if (_basicFrame == null)
                {
                    _basicFrame = Global.Core.BasicFrameFactory.Create();
                }
                return _basicFrame;
            }
            set { BasicFrame.UpdateClass(value); }
        }
        private AsyncThreadController _asyncThreadController;
        private bool _cancelDistribution;
        /// <summary>
        /// Shared by all distribution threads. Every access locks on the dictionary itself. An
        /// entry lives from SetParameters until DoDistribution removes it.
        /// </summary>
        private Dictionary<int, ParameterSet> _parameters = new Dictionary<int, ParameterSet>();

        public AEventDistributor(IBasicFrame bfc)
        {
            BasicFrame = bfc;
            _asyncThreadController = new AsyncThreadController(BasicFrame);
        }

        /// <summary>
        /// Cancels when the distributor is collected, aborting any distribution threads still
        /// registered.
        /// </summary>
        ~AEventDistributor()
        {
            CancelDistribution();
        }

        /// <summary>
        /// Replaces any earlier entry for the same thread id, so the thread always reads the
        /// delegate and parameters set last.
        /// </summary>
        private void SetParameters(IThread thread, EventParameterType eventParameters, EventDelegateType del)
        {
            lock (_parameters)
            {
                var key = thread.ManagedThreadID;
                if (_parameters.ContainsKey(key))
                {
                    _parameters.Remove(key);
                }
                _parameters.Add(key, new ParameterSet(eventParameters, del));
            }
        }

        /// <summary>
        /// Sets the flag first so that new calls stop, then aborts the registered threads and drops
        /// the controller. A second call finds the controller null and only sets the flag again.
        /// </summary>
        public void CancelDistribution()
        {
            _cancelDistribution = true;
            if (_asyncThreadController != null)
            {
                _asyncThreadController.CancelAllThreads();
                _asyncThreadController = null;
            }
        }

        /// <summary>
        /// The thread is registered and its entry is stored before Start, so DoDistribution on that
        /// thread always finds its parameters.
        /// </summary>
        public void DistributeAsync(EventDelegateType toInvoke, EventParameterType eventParameters)
        {
            if (toInvoke == null)
            {
                return;
            }

            if (_cancelDistribution)
            {
                return;
            }
            var thread = Global.Core.TaskManagement.ThreadFactory.Create(DoDistribution, ApartmentStateGI.STA, true);
            // CancelDistribution nulls the controller only after setting the flag. This throws
            // when a cancel lands between the flag check and here.
            if (_asyncThreadController == null)
            {
                throw (new Exception("AsyncMessageDistribution==null. Communication wurde bereits gestoppt, es darf nicht wieder gesendet werden!"));
            }
            _asyncThreadController.AddThread(thread);
            SetParameters(thread, eventParameters, toInvoke);
            thread.Start();
        }

        /// <summary>
        /// Blocks the caller until every subscriber has returned.
        /// </summary>
        public void DistributeSync(EventDelegateType toInvoke, EventParameterType eventParameters)
        {
            if (toInvoke == null)
            {
                return;
            }

            if (_cancelDistribution)
            {
                return;
            }

            SetParameters(Global.Core.TaskManagement.ThreadFactory.CurrentThread, eventParameters, toInvoke);
            DoDistribution();
        }

        protected abstract void RaiseEvent(EventDelegateType eventDelegate, EventParameterType eventParameters);

        /// <summary>
        /// Runs on a per-subscriber thread, or on the distributing thread when there is one
        /// subscriber. A handler's exception goes to HandleException and does not affect the other
        /// subscribers.
        /// </summary>
        private void DoDelegate()
        {
            try
            {
                EventParameterType parameters;
                EventDelegateType toInvoke;

                lock (_parameters)
                {
                    parameters = _parameters[Global.Core.TaskManagement.ThreadFactory.CurrentThread.ManagedThreadID].EventParameters;
                    toInvoke = _parameters[Global.Core.TaskManagement.ThreadFactory.CurrentThread.ManagedThreadID].Delegate;
                }
                RaiseEvent(toInvoke, parameters);
            }
            catch (Exception ex)
            {
                BasicFrame.EH.HandleException(ex);
            }
        }

        private void DoDistribution()
        {
            try
            {
                Delegate multiCastDelegate;
                lock (_parameters)
                {
                    // The cast works because event delegate types derive from Delegate. Any other
                    // type gives null, and then nothing is raised.
                    multiCastDelegate = _parameters[Global.Core.TaskManagement.ThreadFactory.CurrentThread.ManagedThreadID].Delegate as Delegate;
                }

                if (multiCastDelegate != null)
                {
                    var invocationList = multiCastDelegate.GetInvocationList();

                    // Example: one subscriber is raised on this thread with no new thread; three
                    // subscribers give a list of length 3, so three threads are started and
                    // joined.
                    if (invocationList.Length == 1)
                    {
                        DoDelegate();
                    }
                    else
                    {
                        EventParameterType eventParameters;
                        lock (_parameters)
                        {
                            eventParameters = _parameters[Global.Core.TaskManagement.ThreadFactory.CurrentThread.ManagedThreadID].EventParameters;
                        }

                        //Start each MulticastDelegate in a new thread
                        var threads = new List<IThread>();
                        foreach (var del in invocationList)
                        {
                            var thread = Global.Core.TaskManagement.ThreadFactory.Create(DoDelegate, ApartmentStateGI.STA, true);
                            if (_asyncThreadController == null)
                            {
                                throw (new Exception("AsyncMessageDistribution==null. Communication wurde bereits gestoppt, es darf nicht wieder gesendet werden!"));
                            }
                            _asyncThreadController.AddThread(thread);
                            threads.Add(thread);
                            // Each single-target delegate is stored for its own thread, so
                            // DoDelegate there raises only that subscriber.
                            SetParameters(thread, eventParameters, (EventDelegateType)(object)del);
                            thread.Start();
                        }

                        //Clean up the dictionary
                        foreach (var thread in threads)
                        {
                            // A zero timeout only checks whether the thread has ended; otherwise
                            // the wait has no limit, so a subscriber that never returns holds this
                            // thread.
                            if (!thread.Join(new TimeSpan(0)))
                            {
                                thread.Join();
                            }
                            // Child entries are removed here because DoDelegate leaves them in
                            // place.
                            _asyncThreadController.RemoveThread(thread);
                            lock (_parameters)
                            {
                                if (_parameters.ContainsKey(thread.ManagedThreadID))
                                {
                                    _parameters.Remove(thread.ManagedThreadID);
                                }
                            }
                        }
                    }
                }

                // Removes this thread's own entry. Dictionary.Remove on a missing key just returns
                // false.
                lock (_parameters)
                {
                    //Clean up the dictionary
                    _parameters.Remove(Global.Core.TaskManagement.ThreadFactory.CurrentThread.ManagedThreadID);
                }
                // The controller is null after CancelDistribution.
                if (_asyncThreadController != null)
                {
                    _asyncThreadController.RemoveThread(Global.Core.TaskManagement.ThreadFactory.CurrentThread);
                }
            }
            catch (Exception ex)
            {
                // An abort from CancelDistribution ends up here, and ResetAbort keeps it from
                // propagating further.
                if (Global.Core.TaskManagement.ThreadManager.IsThreadAbortException(ex))
                {
                    Global.Core.TaskManagement.ThreadManager.ResetAbort();
                }
                else
                {
                    BasicFrame.EH.HandleException(ex);
                }
            }
        }
    }
}
