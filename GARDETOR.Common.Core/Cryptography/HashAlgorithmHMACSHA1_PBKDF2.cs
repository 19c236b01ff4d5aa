using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;



namespace GARDETOR.Common.Core.Cryptography
{
  internal class HashAlgorithmHMACSHA1_PBKDF2 : AHashAlgorithm
  {
    public HashAlgorithmHMACSHA1_PBKDF2()
      : base(HashAlgorithm.HMAC_SHA1_PBKDF2)
    {
    }

    #region AHashAlgorithm Members

    #region IHashAlgorithm Members

    public override byte[] ComputeHash(Stream stream)
    {
      throw new NotImplementedException();
    }

    public override byte[] ComputeHash(byte[] buffer)
    {
      throw new NotImplementedException();
    }

    /// <summary>
    /// Berechnet den HMACSHA1 für ein byte[] mit PKDF2 .
    /// </summary>
    /// <param name="buffer">Der byte[]-Wert für dem der Hashwert benötigt wird.</param>
    /// <param name="salt">Salt der für die Berechnung vermischt wird und im Ergebnis nicht enthalten ist.</param>
    /// <returns>Gibt den Hashwert des byte[]-Wertes (Länge 20) zurück.</returns>
    public override byte[] ComputeHash(byte[] buffer, byte[] salt)
    {
      // 10000 PBKDF2 iterations; changing this or the 20-byte output makes all stored password
      // hashes stop matching.
      Rfc2898DeriveBytes r = new Rfc2898DeriveBytes(buffer, salt, 10000);
      return r.GetBytes(20); // 160 Bit.
    }

    #endregion IHashAlgorithm Members

    #endregion
  }

}
