/*
 * Hash algorithm choices, with SHA256 as the zero default.
 */
namespace GARDETOR.Common.Core.Cryptography
{
    public enum HashAlgorithm
    {
        SHA256 = 0,
        HMAC_SHA1_PBKDF2 = 1
    }
}
