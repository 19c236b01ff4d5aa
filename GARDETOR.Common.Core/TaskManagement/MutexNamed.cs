/*
 * Wraps a named system mutex that is not owned on creation; instances using the same name share
 * one operating-system mutex, which lets processes coordinate through it.
 */
namespace GARDETOR.Common.Core.TaskManagement
{
    internal class MutexNamed : IMutexNamed
    {
        private System.Threading.Mutex _mutex;
        private string _name;
        private bool _disposed;

        public MutexNamed(string name)
        {
            _name = name;
            _mutex = new System.Threading.Mutex(false, name);
        }


        ~MutexNamed()
        {
            this.Dispose();
        }

        public string Name
        {
            get
            {
                return _name;
            }
        }

        public void ReleaseMutex()
        {
            _mutex.ReleaseMutex();
        }

        public void WaitOne()
        {
            _mutex.WaitOne();
        }

        public void Dispose()
        {
            // Repeat calls, including the one from the finalizer, return here, so the mutex is
            // disposed only once.
            if (_disposed)
            {
                return;
            }

            _disposed = true;

            _mutex.Dispose();
        }
    }
}
