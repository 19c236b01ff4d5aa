using System;
using System.Security.Cryptography;
using System.Text;



namespace GARDETOR.Common.Core.Cryptography
{
  internal class CryptographyManager : ICryptographyManager
  {
    #region Fields

    private RNGCryptoServiceProvider _rngCryptoServiceProvider;
    private const int DEFAULTSALTLENGTH = 16;
    private IHashAlgorithm _passwordHashAlgorithm;

    #endregion Fields

    #region Methods

    #region ICryptographyManager Members

    public bool ComparePasswordWithHash(string password, string passwordHash)
    {
      // Stored format: the first 16 bytes are the salt, the rest the PBKDF2 hash, all base64
      // encoded.
      byte[] oldHash = Convert.FromBase64String(passwordHash);
      byte[] salt = new byte[DEFAULTSALTLENGTH];
      Array.Copy(oldHash, 0, salt, 0, DEFAULTSALTLENGTH);
      // Recomputing with the stored salt yields salt plus hash, so only bytes from index 16 on
      // need comparing.
      byte[] clearHash = HashPassword(password, salt);
      try
      {
        // The loop stops early on the first mismatch; a stored value shorter than the result
        // throws and yields false.
        for (int i = salt.Length; i < clearHash.Length; i++)
        {
          if (oldHash[i] != clearHash[i])
          {
            return false;
          }
        }
      }
      catch
      {
        return false;
      }
      return true;
    }

    public byte[] GetRandomBytes(int length)
    {
      byte[] randomBytesResult = new byte[length];
      // Created lazily on first use and then reused for every call.
      if (_rngCryptoServiceProvider == null)
      {
        _rngCryptoServiceProvider = new RNGCryptoServiceProvider();
      }
      _rngCryptoServiceProvider.GetBytes(randomBytesResult);
      return randomBytesResult;
    }

    /// <summary>
    /// Liefert den im CryptographyManager eingestellten <see cref="IHashAlgorithm"/> für Passwörter.
    /// </summary>
    private IHashAlgorithm PasswordHashAlgorithm
    {
      get
      {
        if (_passwordHashAlgorithm == null)
        {
          _passwordHashAlgorithm = GARDETOR.Global.Core.Cryptography.HashAlgorithmFactory.Create(HashAlgorithm.HMAC_SHA1_PBKDF2);
        }
        return _passwordHashAlgorithm;
      }
    }


    public string HashPassword(string password)
    {
      // Each password gets a new 16-byte random salt, so equal passwords give different stored
      // strings.
      byte[] salt = GetRandomBytes(DEFAULTSALTLENGTH);
      return Convert.ToBase64String(HashPassword(password, salt));
    }

    /// <summary>
    /// Berechnet einen Hash für ein Passwort. Hierbei werden individuellen Salt übergeben mit an den Hash angefügt.
    /// </summary>
    /// <param name="password">Das Passwort für das der Hash ermittelt werden soll.</param>
    /// <param name="salt">Zufällige Bytes, werden an den Hash angefügt und zur Berechnung benutzt.</param>
    /// <returns>Gibt ein Array mit den gesamten Hash zurück, Bytes 0 bis "salt.Length" Salt, Bytes ab "salt.Length" der Hash.</returns>
    private byte[] HashPassword(string password, byte[] salt)
    {
      byte[] passwordBytes = Encoding.UTF8.GetBytes(password);
      byte[] computedHash = PasswordHashAlgorithm.ComputeHash(passwordBytes, salt);
      // Result layout: salt first, then hash; with a 16-byte salt and 20-byte hash that is 36
      // bytes, 48 base64 characters.
      byte[] resultHash = new byte[salt.Length + computedHash.Length];
      Array.Copy(salt, 0, resultHash, 0, salt.Length);
      Array.Copy(computedHash, 0, resultHash, salt.Length, computedHash.Length);
      return resultHash;
    }

    #endregion ICryptographyManager Members

    #endregion Methods
  }
}
