/*
 * Immutable colour with separate alpha, red, green and blue bytes, built either from four bytes or
 * from one packed ARGB integer.
 */
namespace Ralsafen.Rendering.Common
{
    public class ColorArgb
    {
        public byte A { get; }
        public byte R { get; }
        public byte G { get; }
        public byte B { get; }

        public ColorArgb(byte r, byte g, byte b, byte a)
        {
            A = a;
            R = r;
            G = g;
            B = b;
        }

        /// <summary>
        /// On a little-endian machine 0x80FF4020 splits into A=0x80, R=0xFF, G=0x40, B=0x20.
        /// </summary>
        public static ColorArgb FromArgb(int colorArgb)
        {
           var array = System.BitConverter.GetBytes(colorArgb);
           var alpha = array[3];
           var red = array[2];
           var green = array[1];
           var blue = array[0];

           return new ColorArgb(red, green, blue, alpha);
        }
    }
}
