using System;

namespace GARDETOR.Common.Core.Registry
{
    /// <summary>
    /// Stellt die Implementierung für einen Drucker von RegistryKeys dar.
    /// </summary>
    class RegistryPrinter : IRegistryPrinter
    {
        /// <summary>
        /// Gibt den RootKey als String zurück.
        /// </summary>
        /// <param name="rootKey">Schlüsselwurzel.</param>
        /// <returns>RootKey als String.</returns>
        public string RootKeyToString(RootKey rootKey)
        {
            // The known roots use the name the framework reports for that hive; any other value
            // falls back to its enum name.
            switch (rootKey)
            {
                case RootKey.CurrentUser:
                    return Microsoft.Win32.Registry.CurrentUser.Name;
                case RootKey.LocalMachine:
                    return Microsoft.Win32.Registry.LocalMachine.Name;
                case RootKey.Users:
                    return Microsoft.Win32.Registry.Users.Name;
                case RootKey.ClassesRoot:
                    return Microsoft.Win32.Registry.ClassesRoot.Name;
                default:
                    return rootKey.ToString();
            }
        }
    }
}
