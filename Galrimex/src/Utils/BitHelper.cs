/*
 * Tests, sets or clears one bit of a byte, ushort or uint by position, where bit 0 is the least
 * significant. Each method checks the position against the type's width and throws
 * ArgumentOutOfRangeException when it is outside, then applies a one-bit mask. SetBit and UnsetBit
 * return a new value, and the argument, passed by value, is unchanged.
 */
#region Using Directives
using System;
#endregion

namespace Galrimex.Utils
{
    public static class BitHelper
    {
        public static bool IsBitSet(ushort b, int pos)
        {
            if (pos < 0 || pos > 15)
                throw new ArgumentOutOfRangeException(nameof(pos), "Index must be within range [0-15].");

            // The mask is an int; for example b = 5 at pos 2 gives 5 & 4 = 4, so the result is
            // true.
            return (b & (1 << pos)) != 0;
        }

        public static bool IsBitSet(byte b, int pos)
        {
            if (pos < 0 || pos > 7)
                throw new ArgumentOutOfRangeException(nameof(pos), "Index must be within range [0-7].");

            return (b & (1 << pos)) != 0;
        }

        public static bool IsBitSet(uint b, int pos)
        {
            if (pos < 0 || pos > 31)
                throw new ArgumentOutOfRangeException(nameof(pos), "Index must be within range [0-31].");

            // The uint and the int mask are both widened to long; at pos 31 the mask is negative,
            // but its sign extension only adds bits above 32, so bit 31 is still tested.
            return (b & (1 << pos)) != 0;
        }

        public static ushort SetBit(ushort b, int pos)
        {
            if (pos < 0 || pos > 15)
                throw new ArgumentOutOfRangeException(nameof(pos), "Index must be within range [0-15].");

            return (ushort)(b | (1 << pos));
        }

        public static byte SetBit(byte b, int pos)
        {
            if (pos < 0 || pos > 7)
                throw new ArgumentOutOfRangeException(nameof(pos), "Index must be within range [0-7].");

            return (byte)(b | (1 << pos));
        }

        public static uint SetBit(uint b, int pos)
        {
            if (pos < 0 || pos > 31)
                throw new ArgumentOutOfRangeException(nameof(pos), "Index must be within range [0-31].");

            // At pos 31 the widened result has its upper bits set, and the cast keeps only the low
            // 32 bits.
            return (uint)(b | (1 << pos));
        }

        public static ushort UnsetBit(ushort b, int pos)
        {
            if (pos < 0 || pos > 15)
                throw new ArgumentOutOfRangeException(nameof(pos), "Index must be within range [0-15].");

            // The inverted mask has every other int bit set, and the cast drops the upper 16; for
            // example 0x00FF at pos 0 gives 0x00FE.
            return (ushort)(b & ~(1 << pos));
        }

        public static byte UnsetBit(byte b, int pos)
        {
            if (pos < 0 || pos > 7)
                throw new ArgumentOutOfRangeException(nameof(pos), "Index must be within range [0-7].");

            return (byte)(b & ~(1 << pos));
        }

        public static uint UnsetBit(uint b, int pos)
        {
            if (pos < 0 || pos > 31)
                throw new ArgumentOutOfRangeException(nameof(pos), "Index must be within range [0-31].");

            // For example, pos 0 gives the mask -2, which clears only bit 0 once the cast keeps
            // the low 32 bits.
            return (uint)(b & ~(1 << pos));
        }
    }
}
