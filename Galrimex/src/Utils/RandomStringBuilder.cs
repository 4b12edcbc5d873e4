/*
 * Builds strings of letters and digits, each drawn at random from a fixed set. SetLength returns
 * the builder so calls can chain, and every Build draws a new string of the stored length.
 */
using System.Text;

namespace Galrimex.Utils
{
  /// <summary>
  /// Builds random alphanumeric strings of the length set last.
  /// </summary>
  public class RandomStringBuilder
  {
    private const string Characters = "ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz0123456789";
    private readonly System.Random random = new System.Random();
    private int length;

    public RandomStringBuilder SetLength(int length) {
      this.length = length;
      return this;
    }

    public string Build() {
      // A negative length throws here, because StringBuilder rejects a negative capacity; a length
      // of zero gives an empty string.
      var result = new StringBuilder(length);
      for (var i = 0; i < length; i++) {
        result.Append(Characters[random.Next(Characters.Length)]);
      }
      return result.ToString();
    }
  }
}
