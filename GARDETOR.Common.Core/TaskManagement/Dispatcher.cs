using System;
using System.Reflection;
using System.Threading;
using System.Windows.Threading;

namespace GARDETOR.Common.Core.TaskManagement
{
    /// <summary>
    /// The dispatcher of the thread that created it (System.Windows.Threading.Dispatcher): a call
    /// from another thread is queued on that thread and waited for, which needs the thread to run
    /// its dispatcher loop. Only BeginInvoke is used, the part of the dispatcher that Mono has.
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

        /// <summary>
        /// On the dispatcher's thread the method runs at once; from another thread it is queued
        /// and the caller waits for its result, or for its exception, which is thrown again here.
        /// </summary>
        public object Invoke(Delegate method, params object[] args)
        {
            if (CheckAccess())
            {
                return method.DynamicInvoke(args);
            }
            object result = null;
            Exception exception = null;
            using (ManualResetEvent done = new ManualResetEvent(false))
            {
                _dispatcher.BeginInvoke(DispatcherPriority.Normal, new Action(() =>
                {
                    try
                    {
                        result = method.DynamicInvoke(args);
                    }
                    catch (TargetInvocationException ex)
                    {
                        exception = ex.InnerException;
                    }
                    finally
                    {
                        done.Set();
                    }
                }));
                done.WaitOne();
            }
            if (exception != null)
            {
                throw exception;
            }
            return result;
        }
    }
}
