using System.Threading;

// The global environments are process-wide and Mono's WinForms keeps one GUI thread: the tests run one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace GARDETOR.Tests
{
    /// <summary>
    /// Creates the Core environment once, on a thread of its own that then runs its dispatcher
    /// loop, as an application's main thread does.
    /// </summary>
    internal static class CoreEnvironment
    {
        private static readonly object _lock = new object();
        private static Thread _mainThread;

        public static Thread MainThread
        {
            get
            {
                lock (_lock)
                {
                    if (_mainThread == null)
                    {
                        var created = new ManualResetEventSlim();
                        _mainThread = new Thread(() =>
                        {
                            GARDETOR.Common.Core.EnvironmentFactory.Create();
                            created.Set();
                            System.Windows.Threading.Dispatcher.Run();
                        }) { IsBackground = true, Name = "main" };
                        _mainThread.Start();
                        created.Wait();
                    }
                    return _mainThread;
                }
            }
        }

        public static void Ensure()
        {
            _ = MainThread;
        }
    }
}
