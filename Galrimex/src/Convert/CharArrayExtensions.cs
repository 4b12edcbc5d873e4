/*
 * Encodes char arrays to bytes, using ASCII unless an encoding is given, and can force the result
 * to an exact byte length by padding or cutting it.
 */
namespace Galrimex.Convert
{
    public static class CharArrayExtensions
    {
        public static byte[] ToBytes(this char[] chars)
        {
            // The ASCII encoder writes '?' for each char outside ASCII.
            return System.Text.Encoding.ASCII.GetBytes(chars);
        }

        public static byte[] ToBytes(this char[] chars, System.Text.Encoding encoding)
        {
            return encoding.GetBytes(chars);
        }

        public static byte[] ToBytesFixedLength(this char[] chars, int length, char padChar)
            => ToBytesFixedLength(chars, length, padChar, System.Text.Encoding.ASCII);

        public static byte[] ToBytesFixedLength(this char[] chars, int length, char padChar, System.Text.Encoding encoding)
        {
            var bytes = encoding.GetBytes(chars);
            // The length counts encoded bytes, not chars; for example "AB" at length 4 with pad '
            // ' gives 41 42 20 20 in hex.
            if (bytes.Length < length)
            {
                // The pad byte is the char's own code and does not go through the encoding, so a
                // pad above U+00FF throws OverflowException.
                var padByte = System.Convert.ToByte(padChar);

                var outp = new byte[length];
                for (var i = 0; i < bytes.Length; i++)
                {
                    outp[i] = bytes[i];
                }
                for (var i = bytes.Length; i < length; i++)
                {
                    outp[i] = padByte;
                }
                return outp;
            }
            else if (bytes.Length > length)
            {
                // Only the first length encoded bytes are kept; the rest are dropped.
                System.Array.Resize(ref bytes, length);
                return bytes;
            }
            else
                return bytes;
        }

    }
}
