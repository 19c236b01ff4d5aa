/*
 * Encryption algorithm choices; the zero value NotDefined means none was chosen.
 */
namespace GARDETOR.Common.Core.Cryptography
{
    public enum CryptographyAlgorithm
    {
        NotDefined = 0,
        TripleDES = 1,
        AES = 2,
        Rfc2898 = 3
    }
}
