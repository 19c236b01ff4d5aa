/*
 * Base class for the hash wrappers: it stores the HashAlgorithm value passed to its constructor
 * and exposes it, while each subclass implements the three ComputeHash overloads for a stream, a
 * buffer, and a buffer with salt.
 */
using System.IO;
using System.Security.Cryptography;



namespace GARDETOR.Common.Core.Cryptography
{
  internal abstract class AHashAlgorithm : IHashAlgorithm
  {
    private HashAlgorithm _hashAlgorithm;

    #region IHashAlgorithm Members
    public HashAlgorithm HashAlgorithm
    {
      get { return _hashAlgorithm; }
    }

    public abstract byte[] ComputeHash(Stream stream);

    public abstract byte[] ComputeHash(byte[] buffer);

    public abstract byte[] ComputeHash(byte[] buffer, byte[] salt);

    #endregion IHashAlgorithm Members



    public AHashAlgorithm(HashAlgorithm hashAlgorithm)
    {
      _hashAlgorithm = hashAlgorithm;
    }
  }

}
