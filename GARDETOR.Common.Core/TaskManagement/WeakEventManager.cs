/*
 * Raises events by name to handlers held through weak references, so a subscription does not keep
 * the handler's object alive. Each event name maps to a list of weak-target and method pairs. A
 * one-second timer and every raise remove entries whose target was collected, and a name with no
 * entries left is dropped. All list changes happen under one lock, while handlers are invoked
 * after the lock is released.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

namespace GARDETOR.Common.Core.TaskManagement
{
    public class WeakEventManager
    {
        ITimer _cleanUpTimer;

        readonly object _lockObj = new object();
        /// <summary>
        /// Keyed by event name; duplicates are kept, so a handler added twice runs twice per raise.
        /// </summary>
        readonly Dictionary<string,
          List<Tuple<WeakReference, MethodInfo>>> _eventHandlers = new Dictionary<string, List<Tuple<WeakReference, MethodInfo>>>();

        public WeakEventManager()
        {
            // Cleanup timer with a zero due time and a one-second period.
            _cleanUpTimer = GARDETOR.Global.Core.TaskManagement.TimerFactory.Create(this.CleanUp, new TimeSpan(0), new TimeSpan(0, 0, 1), null);
        }

        void CleanUp(object UserData)
        {
            lock (this._lockObj)
            {
                // The keys are copied first because entries are removed from the dictionary during
                // the loop.
                foreach (string eventName in new List<string>(this._eventHandlers.Keys))
                {
                    List<Tuple<WeakReference, MethodInfo>> targets = this._eventHandlers[eventName];

                    // Loops backward so RemoveAt does not shift items not yet checked.
                    for (int i = targets.Count - 1; i >= 0; i--)
                    {
                        if (targets[i].Item1.Target == null)
                        {
                            targets.RemoveAt(i);
                        }
                    }

                    if (targets.Count == 0)
                    {
                        this._eventHandlers.Remove(eventName);
                    }
                }
            }
        }

        public void AddEventHandler(string eventName, Delegate value)
        {
            // A static method has no target, so its weak reference holds null and it is dropped at
            // the next cleanup or raise.
            this.BuildEventHandler(eventName, value.Target, value.GetMethodInfo());
        }

        void BuildEventHandler(string eventName, object handlerTarget, MethodInfo methodInfo)
        {
            lock (this._lockObj)
            {
                List<Tuple<WeakReference, MethodInfo>> targets = null;

                if (!this._eventHandlers.ContainsKey(eventName))
                {
                    targets = new List<Tuple<WeakReference, MethodInfo>>();
                    this._eventHandlers.Add(eventName, targets);
                }
                else
                {
                    targets = this._eventHandlers[eventName];
                }

                targets.Add(Tuple.Create(new WeakReference(handlerTarget), methodInfo));
            }
        }

        public void RaiseEvent(string eventName, params object[] parameters)
        {
            List<Tuple<object, MethodInfo>> targetsToNotify = new List<Tuple<object, MethodInfo>>();

            lock (this._lockObj)
            {
                if (this._eventHandlers.ContainsKey(eventName))
                {
                    List<Tuple<WeakReference, MethodInfo>> targets = this._eventHandlers[eventName];

                    // Walking backward means live handlers are collected, and later invoked, in
                    // reverse order of registration.
                    for (int i = targets.Count - 1; i >= 0; i--)
                    {
                        Tuple<WeakReference, MethodInfo> t = targets[i];
                        object o = t.Item1.Target;

                        if (o == null)
                        {
                            targets.RemoveAt(i);

                            if (targets.Count == 0)
                            {
                                this._eventHandlers.Remove(eventName);
                            }
                        }
                        else
                        {
                            targetsToNotify.Add(new Tuple<object, MethodInfo>(o, t.Item2));
                        }
                    }
                }
            }

            // Invoked outside the lock, so handlers run without holding it; a handler exception
            // comes out wrapped in TargetInvocationException and stops the remaining handlers.
            foreach (var o in targetsToNotify)
            {
                o.Item2.Invoke(o.Item1, parameters);
            }
        }

        public void RemoveEventHandler(string eventName, Delegate value)
        {
            this.RemoveEventHandler(eventName, value.Target, value.GetMethodInfo());
        }

        void RemoveEventHandler(string eventName, object handlerTarget, MemberInfo methodInfo)
        {
            lock (this._lockObj)
            {
                if (this._eventHandlers.ContainsKey(eventName))
                {
                    List<Tuple<WeakReference, MethodInfo>> targets = this._eventHandlers[eventName];

                    for (int i = targets.Count - 1; i >= 0; i--)
                    {
                        Tuple<WeakReference, MethodInfo> t = targets[i];
                        // Matches by target identity and method name only, so every entry with
                        // that target and name is removed; an emptied list stays under its key
                        // until the next cleanup.
                        if (t.Item1.Target == handlerTarget && t.Item2.Name == methodInfo.Name)
                        {
                            targets.RemoveAt(i);
                        }
                    }
                }
            }
        }
    }
}
