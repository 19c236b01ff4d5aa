using GARDETOR.Common.Core.Registry;
using GARDETOR.Common.Core.FileSystem;
namespace GARDETOR.Common.Core
{
    using System;
    using GARDETOR.Common.Core.Licensing;

    /// <summary>
    /// Diese Klasse bestimmt, ob sich das Programm in einem Debugmode befindet
    /// Das ist daran zu erkennen, ob in der Registry der Wert debug auf einen Ordner verweist und ob die Datei 79debug.txt in diesem Ordner vorhanden ist.
    /// </summary>
    public static class DebugMode
    {
        #region Fields

        /// <summary>
        /// Read when this class is first used, so touching DebugMode also creates the default
        /// authorization manager.
        /// </summary>
        private static IAuthorizationManager _authorizationManager = Global.Core.AuthorizationManagerDefault;

        private static string _registryKeyEntryDebug = @"Software\GARDETOR Geoinformatik GmbH";

        private static string _registryValueEntryDebug = "debug";

        private static string _fileNameDebugEnable = "79debug.txt";

        private static bool _debugMode = false;

        private static IDirectoryPath _debugDirectory = null;

        /// <summary>
        /// Indicator if debug mode initialized so not every time checking.
        /// </summary>
        private static bool _debugModeInitialized = false;
        #endregion Fields

        #region Properties

        /// <summary>
        /// Indicatess if DebugMode set via Registry and file.
        /// </summary>
        public static bool IsDebugMode
        {
            get
            {
                if (_debugModeInitialized)
                {
                    return _debugMode;
                }
                else
                {
                    // DebugMode not initialized.
                    if (!_authorizationManager.Initialized)
                    {
                        // Mostly in test environment. Debug mode via default should not be set.
                        return false;
                    }
                    else
                    {
                        try
                        {
                            _debugMode = false;
                            // Reads the 64-bit local-machine view. Debug mode needs the registry
                            // value to name a folder that contains the enable file.
                            IRegistryKey key = GARDETOR.Global.Core.Registry.RegistryFactory.CreateKey(GARDETOR.Common.Core.Registry.RootKey.LocalMachine, RegistryKeyView.Registry64, _registryKeyEntryDebug);
                            IRegistryValue value = GARDETOR.Global.Core.Registry.RegistryFactory.CreateValue(key, _registryValueEntryDebug, RegistryValueKindGI.String);
                            if (value.Exists)
                            {
                                _debugDirectory = GARDETOR.Global.Core.FileSystem.PathFactory.CreateDirectoryPath(value.Value as string);
                                if (_debugDirectory.AppendFilePath(_fileNameDebugEnable).IsExisting)
                                {
                                    _debugMode = true;
                                }
                            }
                            _debugModeInitialized = true;
                            return _debugMode;
                        }
                        catch (Exception)
                        {
                            _debugModeInitialized = true;
                            _debugMode = false;
                            return _debugMode;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Folder of Debug Mode.
        /// </summary>
        public static IDirectoryPath DebugDirectory
        {
            get
            {
                // Null whenever debug mode is off, even if the registry entry was found.
                if (!DebugMode.IsDebugMode)
                {
                    return null;
                }
                return DebugMode._debugDirectory;
            }
        }

        #endregion Properties
    }
}
