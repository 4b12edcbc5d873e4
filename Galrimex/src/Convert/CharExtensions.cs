/*
 * Converts a char to its code, throwing OverflowException above U+00FF.
 */
namespace Galrimex.Convert
{
    public static class CharExtensions
    {
        public static byte ToByte(this char c) => System.Convert.ToByte(c);
    }
}
