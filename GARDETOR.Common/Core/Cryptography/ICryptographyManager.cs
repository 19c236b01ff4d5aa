/*
 * Declares random byte generation plus hashing passwords and checking them against stored hashes.
 */
namespace GARDETOR.Common.Core.Cryptography
{
    public interface ICryptographyManager
    {
        byte[] GetRandomBytes(int length);
        string HashPassword(string password);
        bool ComparePasswordWithHash(string password, string passwordHash);
    }
}
