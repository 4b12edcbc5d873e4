using System;
using System.Linq;
using System.Text;

namespace Galrimex.Utils
{
  /// <summary>
  /// Byte conversions for the communication protocols: numbers high byte first, text as ASCII.
  /// </summary>
  public static class Converting
  {
    public static byte[] NumberToBytes(short number) {
      return new[] { (byte)(number >> 8), (byte)number };
    }

    public static short Bytes2Int16(byte high, byte low) {
      return (short)((high << 8) | low);
    }

    /// <summary>
    /// Returns length bytes of source from index start.
    /// </summary>
    public static byte[] CopyBytes(int start, byte[] source, int length) {
      var result = new byte[length];
      Array.Copy(source, start, result, 0, length);
      return result;
    }

    public static byte[] StringToBytes(string str) {
      return Encoding.ASCII.GetBytes(str);
    }

    public static string Bytes2String(byte[] data) {
      return Encoding.ASCII.GetString(data);
    }

    /// <summary>
    /// Reads hex bytes separated by spaces, such as "0x01 0x02".
    /// </summary>
    public static byte[] HexStringToBytes(string hex) {
      return hex.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries)
        .Select(b => System.Convert.ToByte(b, 16)).ToArray();
    }

    public static string PrintBytes(byte[] data) {
      return string.Join(" ", data);
    }

    /// <summary>
    /// The first count bytes (all of them when there are fewer) as "0x03 0x00 ...".
    /// </summary>
    public static string PrintBytesAsHex(byte[] data, int count) {
      return string.Join(" ", data.Take(count).Select(b => "0x" + b.ToString("X2")));
    }
  }
}
