namespace Galrimex.Utils.Cryptography
{
  /// <summary>
  /// Hash algorithms by the names System.Security.Cryptography.HashAlgorithm.Create knows.
  /// </summary>
  public enum HashingAlgoTypes
  {
    MD5,
    SHA1,
    SHA256,
    SHA384,
    SHA512
  }
}
