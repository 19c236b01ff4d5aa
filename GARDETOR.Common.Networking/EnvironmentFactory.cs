using GARDETOR.Common.Networking;

namespace GARDETOR.Common.Networking
{
    /// <summary>
    /// Bietet die statischen Funktionen für den Wechsel der Ressourcen.
    /// </summary>
    public static class EnvironmentFactory
    {
        private static bool _created = false;

        /// <summary>
        /// Setzt die statischen Referenzen.
        /// </summary>
        public static void Create()
        {
            // Guards against repeated initialisation: only the first call reaches
            // EnvironmentFactoryPCL.Create, every later call returns at once. The flag is not
            // locked, so parallel first calls can both get through.
            if (_created)
            {
                return;
            }
            else
            {
                _created = true;
                EnvironmentFactoryPCL.Create();
            }
        }
    }
}
