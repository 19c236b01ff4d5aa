/*
 * Supplies the compression helper and the compression manager factory to the core environment,
 * each created by its own getter.
 */
using GARDETOR.Common.Core.Compression;

namespace GARDETOR.Common.Core
{
    /// <summary>
    /// The helper and the factory are built on first use and kept.
    /// </summary>
    internal class EnvironmentCompression : IEnvironmentCompression
    {
        private ICompressionHelper _compressionHelper;
        private ICompressionManagerFactory _compressionManagerFactory;

        /// <summary>
        /// There is no setter, so unlike the cryptography manager the default CompressionHelper
        /// cannot be replaced.
        /// </summary>
        public ICompressionHelper CompressionHelper { get { if (_compressionHelper == null) { _compressionHelper = new CompressionHelper(); } return _compressionHelper; } }
        public ICompressionManagerFactory CompressionManagerFactory { get { if (_compressionManagerFactory == null) { _compressionManagerFactory = new CompressionManagerFactory(); } return _compressionManagerFactory; } }
    }
}
