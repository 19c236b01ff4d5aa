using System;

namespace GARDETOR.Common.Core.TaskManagement
{
    /// <summary>
    /// The dispatcher of the thread that created it (System.Windows.Threading.Dispatcher): a call
    /// from another thread is queued on that thread and waited for, which needs the thread to run
    /// its dispatcher loop.
    /// </summary>
    internal class Dispatcher : IDispatcher
    {
        private readonly System.Windows.Threading.Dispatcher _dispatcher = System.Windows.Threading.Dispatcher.CurrentDispatcher;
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

        public IThread Thread
        {
            get { return new Thread(_dispatcher.Thread); }
        }

        public bool CheckAccess()
        {
            return _dispatcher.CheckAccess();
        }

        public object Invoke(Delegate method, params object[] args)
        {
            return _dispatcher.Invoke(method, args);
        }
    }
}
