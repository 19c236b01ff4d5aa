/*
 * Maps a HashAlgorithm value to a new IHashAlgorithm instance: SHA256 gives HashAlgorithmSHA256,
 * HMAC_SHA1_PBKDF2 gives HashAlgorithmHMACSHA1_PBKDF2, and any other value throws
 * NotImplementedException.
 */
using System;
using System.Security.Cryptography;



namespace GARDETOR.Common.Core.Cryptography
{
  internal class HashAlgorithmFactory : IHashAlgorithmFactory
  {
    #region IHashAlgorithmFactory Members

    public IHashAlgorithm Create(HashAlgorithm hashAlgorithm)
    {
      switch (hashAlgorithm)
      {
        case HashAlgorithm.SHA256:
          return new HashAlgorithmSHA256();
        case HashAlgorithm.HMAC_SHA1_PBKDF2:
          return new HashAlgorithmHMACSHA1_PBKDF2();
      }
      throw new NotImplementedException();
    }

    #endregion IHashAlgorithmFactory Members
  }

}
