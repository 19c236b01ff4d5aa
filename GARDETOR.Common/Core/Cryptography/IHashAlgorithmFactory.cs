/*
 * Factory returning the hash algorithm implementation for a HashAlgorithm value.
 */
namespace GARDETOR.Common.Core.Cryptography
{
    public interface IHashAlgorithmFactory
    {
        IHashAlgorithm Create(HashAlgorithm hashAlgorithm);
    }
}
