using System;
using System.IO;
using System.Security.Cryptography;



namespace GARDETOR.Common.Core.Cryptography
{
  /// <summary>
  /// Supports plain hashing of streams and arrays; the salted overload throws
  /// NotImplementedException.
  /// </summary>
  internal class HashAlgorithmSHA256 : AHashAlgorithm
  {
    private SHA256 _sha256;

    public HashAlgorithmSHA256()
      : base(HashAlgorithm.SHA256)
    {
      // One SHA256 instance is kept per object and reused for every call.
      _sha256 = SHA256.Create();
    }

    #region AHashAlgorithm Members

    #region IHashAlgorithm Members

    public override byte[] ComputeHash(Stream stream)
    {
      // Reads the stream from its current position to the end.
      return _sha256.ComputeHash(stream);
    }

    //http://msdn.microsoft.com/en-us/library/system.security.cryptography.sha256.aspx
    /// <summary>
    /// Berechnet den Hashwert für ein byte[] mit SHA256.
    /// </summary>
    /// <param name="buffer">Der byte[]-Wert für dem der Hashwert benötigt wird.</param>
    /// <returns>Gibt den Hashwert des byte[]-Wertes (Länge 32) zurück.</returns>
    public override byte[] ComputeHash(byte[] buffer)
    {
      return _sha256.ComputeHash(buffer);
    }

    public override byte[] ComputeHash(byte[] buffer, byte[] salt)
    {
      throw new NotImplementedException();
    }



    #endregion IHashAlgorithm Members

    #endregion
  }

}
