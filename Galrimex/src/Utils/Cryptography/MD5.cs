using System.Security.Cryptography;
using System.Text;

namespace Galrimex.Utils.Cryptography
{
  /// <summary>
  /// Utility class to hash strings using <see cref="System.Security.Cryptography.MD5" />
  /// </summary>
  public class MD5
  {
    /// <summary>
    /// Hashes an input <see cref="string"/> using <see cref="System.Security.Cryptography.MD5" />
    /// </summary>
    /// <param name="input">The input.</param>
    /// <returns>A hashed <see cref="string"/></returns>
    public static string ComputeHashString(string input)
    {
      // Hashes the UTF-8 bytes, and each byte becomes two lowercase hex digits, so the result is
      // always 32 characters. A null input throws from GetBytes.
      using (var md5 = System.Security.Cryptography.MD5.Create()) {
        byte[] inputBytes = Encoding.UTF8.GetBytes(input);
        byte[] hashBytes = md5.ComputeHash(inputBytes);

        // Convert the byte array to hexadecimal string
        var sb = new StringBuilder();
        for (var i = 0; i < hashBytes.Length; i++)
        {
          sb.Append(hashBytes[i].ToString("x2"));
        }
        return sb.ToString();
      }
    }
  }
}
