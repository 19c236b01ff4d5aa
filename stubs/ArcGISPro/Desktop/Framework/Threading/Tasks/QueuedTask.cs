// Stand-in for ArcGIS.Desktop.Framework.Threading.Tasks.QueuedTask of the ArcGIS Pro SDK: queues
// actions on one worker thread of its own, as Pro's main CIM thread (MCT), one after another in the
// order they were queued. An exception stays in the returned task (Wait throws it).
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace ArcGIS.Desktop.Framework.Threading.Tasks
{
    /// <summary>
    /// Runs work on the main CIM thread (stand-in).
    /// </summary>
    public static class QueuedTask
    {
        #region Fields

        private static readonly Lazy<MainCimThreadScheduler> _scheduler = new Lazy<MainCimThreadScheduler>(() => new MainCimThreadScheduler());

        #endregion Fields

        #region Methods

        /// <summary>
        /// Queues the action on the main CIM thread.
        /// </summary>
        /// <returns>The task that completes when the action has run.</returns>
        public static Task Run(Action action)
        {
            return Task.Factory.StartNew(action, CancellationToken.None, TaskCreationOptions.DenyChildAttach, _scheduler.Value);
        }

        #endregion Methods

        #region Nested types

        /// <summary>
        /// Task scheduler with one background thread that runs the queued tasks in order.
        /// </summary>
        private sealed class MainCimThreadScheduler : TaskScheduler
        {
            private readonly BlockingCollection<Task> _tasks = new BlockingCollection<Task>();
            private readonly System.Threading.Thread _thread;

            public MainCimThreadScheduler()
            {
                _thread = new System.Threading.Thread(Work) { IsBackground = true, Name = "MCT" };
                _thread.Start();
            }

            public override int MaximumConcurrencyLevel
            {
                get { return 1; }
            }

            private void Work()
            {
                foreach (Task task in _tasks.GetConsumingEnumerable())
                    TryExecuteTask(task);
            }

            protected override void QueueTask(Task task)
            {
                _tasks.Add(task);
            }

            protected override bool TryExecuteTaskInline(Task task, bool taskWasPreviouslyQueued)
            {
                // Only the MCT itself may run a task inline (a Wait on the MCT).
                return System.Threading.Thread.CurrentThread == _thread && TryExecuteTask(task);
            }

            protected override IEnumerable<Task> GetScheduledTasks()
            {
                return _tasks.ToArray();
            }
        }

        #endregion Nested types
    }
}
