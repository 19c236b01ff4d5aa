using GARDETOR.Common.Core.Cryptography;

namespace GARDETOR.Common.Core
{
    /// <summary>
    /// The manager and the factory are built on first use and kept; a setter replaces the default.
    /// </summary>
    internal class EnvironmentCryptography : IEnvironmentCryptography
    {
        private ICryptographyManager _cryptographyManager;
        private IHashAlgorithmFactory _hashAlgorithmFactory;

        public ICryptographyManager CryptographyManager { get { if (_cryptographyManager == null) { CryptographyManager = new CryptographyManager(); } return _cryptographyManager; } set { _cryptographyManager = value; } }
        public IHashAlgorithmFactory HashAlgorithmFactory { get { if (_hashAlgorithmFactory == null) { HashAlgorithmFactory = new HashAlgorithmFactory(); } return _hashAlgorithmFactory; } set { _hashAlgorithmFactory = value; } }
    }
}
