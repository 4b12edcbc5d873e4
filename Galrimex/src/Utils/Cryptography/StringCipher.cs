using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace Galrimex.Utils.Cryptography {
  // ReSharper disable once IdentifierTypo
  public static class StringCipher {
    // This constant is used to determine the keysize of the encryption algorithm in bits.
    // We divide this by 8 within the code below to get the equivalent number of bytes.
    private const int Keysize = 256;

    // This constant determines the number of iterations for the password bytes generation function.
    private const int DerivationIterations = 1000;


    /// <summary>
    /// Output is Base64 of 32 salt bytes, then 32 IV bytes, then the ciphertext. Decrypt relies on
    /// this exact layout. Because salt and IV are new on every call, the same input encrypts
    /// differently each time.
    /// </summary>
    public static string Encrypt(string plainText, string passPhrase) {
      // Salt and IV is randomly generated each time, but is preprended to encrypted cipher text
      // so that the same Salt and IV values can be used when decrypting.  
      var saltStringBytes = Generate256BitsOfRandomEntropy();
      var ivStringBytes = Generate256BitsOfRandomEntropy();
      var plainTextBytes = Encoding.UTF8.GetBytes(plainText);
      using (var derivedPassword = new Rfc2898DeriveBytes(passPhrase, saltStringBytes, DerivationIterations)) {
        // Keysize / 8 = 32 key bytes come from PBKDF2 over the passphrase and salt with 1000
        // iterations. Changing Keysize or DerivationIterations makes earlier output undecryptable.
        var keyBytes = derivedPassword.GetBytes(Keysize / 8);
        var rm = new RijndaelManaged();
        // The block size is also 256 bits, which is why the IV is 32 bytes. Decrypt must use the
        // same settings.
        rm.BlockSize = Keysize;
        rm.Mode = CipherMode.CBC;
        rm.Padding = PaddingMode.PKCS7;
        using (var symmetricKey = rm) {
          using (var encryptor = symmetricKey.CreateEncryptor(keyBytes, ivStringBytes)) {
            using (var memoryStream = new MemoryStream()) {
              using (var cryptoStream = new CryptoStream(memoryStream, encryptor, CryptoStreamMode.Write)) {
                cryptoStream.Write(plainTextBytes, 0, plainTextBytes.Length);
                // FlushFinalBlock writes the padded last block. Without it, memoryStream would be
                // read without that block.
                cryptoStream.FlushFinalBlock();
                // Create the final bytes as a concatenation of the random salt bytes, the random iv bytes and the cipher bytes.
                var cipherTextBytes = saltStringBytes;
                cipherTextBytes = cipherTextBytes.Concat(ivStringBytes).ToArray();
                cipherTextBytes = cipherTextBytes.Concat(memoryStream.ToArray()).ToArray();
                memoryStream.Close();
                cryptoStream.Close();
                return System.Convert.ToBase64String(cipherTextBytes);
              }
            }
          }
        }
      }
    }

    /// <summary>
    /// Reverses Encrypt using the salt and IV read from the front of the input. Non-Base64 input
    /// throws FormatException. A wrong passphrase normally fails the PKCS7 padding check with a
    /// CryptographicException.
    /// </summary>
    public static string Decrypt(string cipherText, string passPhrase) {
      // Get the complete stream of bytes that represent:
      // [32 bytes of Salt] + [32 bytes of IV] + [n bytes of CipherText]
      var cipherTextBytesWithSaltAndIv = System.Convert.FromBase64String(cipherText);
      // Get the saltbytes by extracting the first 32 bytes from the supplied cipherText bytes.
      var saltStringBytes = cipherTextBytesWithSaltAndIv.Take(Keysize / 8).ToArray();
      // Get the IV bytes by extracting the next 32 bytes from the supplied cipherText bytes.
      var ivStringBytes = cipherTextBytesWithSaltAndIv.Skip(Keysize / 8).Take(Keysize / 8).ToArray();
      // Get the actual cipher text bytes by removing the first 64 bytes from the cipherText string.
      var cipherTextBytes =
        cipherTextBytesWithSaltAndIv.Skip((Keysize / 8) * 2).Take(cipherTextBytesWithSaltAndIv.Length - ((Keysize / 8) * 2)).ToArray();

      using (var derivedPassword =
        new Rfc2898DeriveBytes(passPhrase, saltStringBytes, DerivationIterations))
      {
        var keyBytes = derivedPassword.GetBytes(Keysize / 8);
        var rm = new RijndaelManaged();
        rm.BlockSize = Keysize;
        rm.Mode = CipherMode.CBC;
        rm.Padding = PaddingMode.PKCS7;
        using (var symmetricKey = rm) {
          using (var decryptor = symmetricKey.CreateDecryptor(keyBytes, ivStringBytes)) {
            using (var memoryStream = new MemoryStream(cipherTextBytes)) {
              using (var cryptoStream = new CryptoStream(memoryStream, decryptor, CryptoStreamMode.Read)) {
                // PKCS7 padding makes the ciphertext at least as long as the plaintext, so this
                // buffer fits the decrypted bytes.
                var plainTextBytes = new byte[cipherTextBytes.Length];
                var decryptedByteCount = cryptoStream.Read(plainTextBytes, 0, plainTextBytes.Length);
                memoryStream.Close();
                cryptoStream.Close();
                return Encoding.UTF8.GetString(plainTextBytes, 0, decryptedByteCount);
              }
            }
          }
        }
      }
    }

    private static byte[] Generate256BitsOfRandomEntropy() {
      var randomBytes = new byte[32]; // 32 Bytes will give us 256 bits.
      using (var rngCsp = new RNGCryptoServiceProvider()) {
        // Fill the array with cryptographically secure random bytes.
        rngCsp.GetBytes(randomBytes);
      }

      return randomBytes;
    }
  }
}
