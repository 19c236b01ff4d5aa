using System.Threading;

namespace GARDETOR.Tests
{
    /// <summary>
    /// Creates the Core environment once, on a thread of its own that then runs its dispatcher
    /// loop as an application's main thread does, and then the Database environment.
    /// </summary>
    internal static class DatabaseEnvironment
    {
        private static readonly object _lock = new object();
        private static bool _created;

        public static void Ensure()
        {
            lock (_lock)
            {
                if (_created)
                {
                    return;
                }
                var coreCreated = new ManualResetEventSlim();
                var mainThread = new Thread(() =>
                {
                    GARDETOR.Common.Core.EnvironmentFactory.Create();
                    coreCreated.Set();
                    System.Windows.Threading.Dispatcher.Run();
                }) { IsBackground = true, Name = "main" };
                mainThread.Start();
                coreCreated.Wait();

                GARDETOR.Common.Database.EnvironmentFactory.Create();
                _created = true;
            }
        }
    }
}
