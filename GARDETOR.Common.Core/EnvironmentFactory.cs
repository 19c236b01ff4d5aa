using GARDETOR.Common.Core.TaskManagement;

namespace GARDETOR.Common.Core
{
    /// <summary>
    /// Entry point that installs every core environment object into the global registry exactly
    /// once per process. The calling thread becomes the application's main thread: its dispatcher
    /// is the ApplicationMainThreadDispatcher.
    /// </summary>
    public static class EnvironmentFactory
    {
        #region Fields

        private static bool _created = false;

        #endregion

        #region Auxiliary Functions

        public static void Create()
        {
            if (_created)
            {
                return;
            }
            _created = true;

            // Reflection comes first: the authorization manager and most factories read it.
            GARDETOR.Global.Core.Reflection = new EnvironmentReflection();
            GARDETOR.Global.Core.FileSystem = new EnvironmentFileSystem();
            GARDETOR.Global.Core.Media = new EnvironmentMedia();
            GARDETOR.Global.Core.Security = new EnvironmentSecurity();

            EnvironmentFactoryPCL.Create();

            GARDETOR.Global.Core.TaskManagement = new EnvironmentTaskManagement { ApplicationMainThreadDispatcher = new Dispatcher() };
            GARDETOR.Global.Core.Registry = new EnvironmentRegistry();
            GARDETOR.Global.Core.Compression = new EnvironmentCompression();
            GARDETOR.Global.Core.Cryptography = new EnvironmentCryptography();
            GARDETOR.Global.Core.Information = new EnvironmentInformation();
            GARDETOR.Global.Core.EnvironmentVariables = new EnvironmentEnvironmentVariables();
        }

        #endregion
    }
}
