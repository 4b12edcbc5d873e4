namespace Galrimex.Convert
{
    /// <summary>
    /// Encoding defaults to ASCII here, so characters outside that range do not survive as
    /// themselves.
    /// </summary>
    public static class CharArrayExtensions
    {
        public static byte[] ToBytes(this char[] chars)
        {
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
            var chars1 = encoding.GetBytes(chars);
            if (chars1.Length < length)
            {
                // Convert.ToByte throws OverflowException when padChar is above 255, even if the
                // array needs no padding check beyond this point.
                var padByte = System.Convert.ToByte(padChar);

                var outp = new byte[length];
                for (var i = 0; i < chars1.Length; i++)
                {
                    outp[i] = chars1[i];
                }
                for (var i = chars1.Length; i < length; i++)
                {
                    outp[i] = padByte;
                }
                return outp;
            }
            else if (chars1.Length > length)
            {
                // Only the first length encoded bytes are kept; the rest are dropped.
                System.Array.Resize(ref chars1, length);
                return chars1;
            }
            else
                return chars1;
        }

    }
}
