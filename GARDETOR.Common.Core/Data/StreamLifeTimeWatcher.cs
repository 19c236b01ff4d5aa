/*
 * Notifies listeners when a stream is closed, by polling it in a loop started through the global
 * thread factory. Every 10 ms the loop checks whether the stream can still be read or written.
 * Once neither holds, it raises StreamClosed with this watcher and ends. Each StartWatching call
 * creates and starts another loop.
 */
using System;
using System.IO;

using GARDETOR.Common.Core.TaskManagement;

namespace GARDETOR.Common.Core.Data
{
    public class StreamLifeTimeWatcher
    {
        public object AuxiliaryData { get; set; }

        public Stream Stream { get; }

        public StreamLifeTimeWatcher(Stream stream)
        {
            this.Stream = stream;
        }

        public event StreamLifeTimeWatcherStreamClosedDelegate StreamClosed;

        public void StartWatching()
        {
            global::GARDETOR.Global.Core.TaskManagement.ThreadFactory.Create(DoWork).Start();
        }

        private void DoWork()
        {
            bool running = true;
            TimeSpan waitingTimeSpan = new TimeSpan(0, 0, 0, 0, 10);

            while (running)
            {
                Global.Core.TaskManagement.ThreadManager.Sleep(waitingTimeSpan);

                running = this.Stream.CanRead || this.Stream.CanWrite;
            }

            this.StreamClosed?.Invoke(this);
        }
    }
}
