namespace GARDETOR.Tests
{
    /// <summary>
    /// Creates the Core environment (CoreEnvironment) and then the Database environment, once.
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
                CoreEnvironment.Ensure();
                GARDETOR.Common.Database.EnvironmentFactory.Create();
                _created = true;
            }
        }
    }
}
