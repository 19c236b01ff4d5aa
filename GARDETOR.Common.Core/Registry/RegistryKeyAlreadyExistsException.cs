/*
 * Exception for a registry key that already exists, keeping the root key and key path as
 * properties and building its message from a localised resource string.
 */
namespace GARDETOR.Common.Core.Registry {
    public class RegistryKeyAlreadyExistsException : System.Exception {
        private RootKey _rootKey;
        private string _key;

        public RootKey RootKey { get { return _rootKey; } }
        public string Key { get { return _key; } }

        /// <summary>
        /// The message names the root key and the key path.
        /// </summary>
        public RegistryKeyAlreadyExistsException(RootKey rootKey, string key)
            : base(string.Format(Resources.Exceptions.RegistryKeyAlreadyExistsExceptionMessage, Global.Core.Registry.RegistryPrinter.RootKeyToString(rootKey) + @"\" + key)) {
            // The {0} of the resource text gets the printable root key, a backslash and the key
            // path, e.g. a root printed as R and key A\B give R\A\B.
            _rootKey = rootKey;
            _key = key;
        }
    }
}
