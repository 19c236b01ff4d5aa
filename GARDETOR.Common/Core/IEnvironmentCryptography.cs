/*
 * Environment section holding a replaceable cryptography manager and hash algorithm factory.
 */
using GARDETOR.Common.Core;
using GARDETOR.Common.Core.Cryptography;

namespace GARDETOR.Common.Core
{
    public interface IEnvironmentCryptography
    {
        ICryptographyManager CryptographyManager { get; set; }
        IHashAlgorithmFactory HashAlgorithmFactory { get; set; }
    }
}
