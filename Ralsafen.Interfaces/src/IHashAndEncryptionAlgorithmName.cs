/*
 * Declares settable string names for a hash and an encryption algorithm.
 */
using System.Security.Cryptography;

namespace Ralsafen.Interfaces
{
    public interface IHashAndEncryptionAlgorithmName
    {
        string Hash { get; set; }

        string EncryptionAlgorithmName { get; set; }
    }
}
