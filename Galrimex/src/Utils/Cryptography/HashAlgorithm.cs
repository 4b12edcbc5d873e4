using System;
using System.IO;
using System.Security.Cryptography;

namespace Galrimex.Utils.Cryptography
{
  /// <summary>
  /// Utility methods for <see cref="System.Security.Cryptography.HashAlgorithm"/>.
  /// </summary>
  public static class HashAlgorithm
  {
    /// <summary>
    /// Create a given <see cref="System.Security.Cryptography.HashAlgorithm" /> and hash string from given file in <paramref name="filename" />.
    /// </summary>
    /// <param name="hashingTypeName">The type of hash algorithm to use</param>
    /// <param name="filename">the path to the file to hash</param>
    /// <returns>Returns a hashed <see cref="string" /></returns>
    public static string ComputeHashString(HashingAlgoTypes hashingTypeName, string filename)
    {
      // Create the hasher
      using (System.Security.Cryptography.HashAlgorithm hasher = System.Security.Cryptography.HashAlgorithm.Create(hashingTypeName.ToString())) {
        // Grab the stream of the file
        using (FileStream inputStream = File.OpenRead(filename)) {
          // Return the hash string
          var hashData = hasher.ComputeHash(inputStream);
          // Gives uppercase hex without dashes, two digits per byte, so SHA256 gives 64
          // characters. The enum member name is passed to HashAlgorithm.Create, which returns null
          // for a name it does not know.
          return BitConverter.ToString(hashData).Replace("-", "");
        }
      }
    }
  }
}
