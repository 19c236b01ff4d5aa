namespace GARDETOR.Common.Core.Cryptography
{
    /// <summary>
    /// Encryption used when storing mementos; None means plain text.
    /// </summary>
    public enum CryptographyAlgorithm
    {
        None = 0,
        TripleDES = 1
    }
}
