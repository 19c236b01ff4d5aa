/*
 * Exception for a registry key that cannot be found, keeping the root key and key path and
 * formatting its message like the already-exists exception.
 */
namespace GARDETOR.Common.Core.Registry {
    public class RegistryKeyNotFoundException : System.Exception {
        private RootKey _rootKey;
        private string _key;

        public RootKey RootKey { get { return _rootKey; } }
        public string Key { get { return _key; } }

        /// <summary>
        /// RegistryPrinter.RootKeyToString, a backslash and the key fill the {0} of the resource
        /// text; the two parts stay available separately through RootKey and Key.
        /// </summary>
        public RegistryKeyNotFoundException(RootKey rootKey, string key)
            : base(string.Format(Resources.Exceptions.RegistryKeyNotFoundExceptionMessage, Global.Core.Registry.RegistryPrinter.RootKeyToString(rootKey) + @"\" + key)) {
            _rootKey = rootKey;
            _key = key;
        }
    }
}
