/*
 * Hash algorithm that reports its kind and hashes streams, buffers, or salted buffers.
 */
using System.IO;

namespace GARDETOR.Common.Core.Cryptography
{
    public interface IHashAlgorithm
    {
        HashAlgorithm HashAlgorithm { get; }
        byte[] ComputeHash(Stream stream);
        byte[] ComputeHash(byte[] buffer);
        byte[] ComputeHash(byte[] buffer, byte[] salt);
    }
}
