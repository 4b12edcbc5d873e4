/*
 * Declares the output side of a PLC buffer. Typed writes at a byte address each take a flush flag
 * and return a byte array, and multi-byte types also take a Conversions byte order. It also has
 * bit tests, a range read and a settable Changed flag.
 */
namespace Ralsafen.Interfaces.Communication.PLC
{
    public interface IBufferOutput : IBuffer
    {
        event BufferChangedEvent OnBufferChanged;

        bool Active(int address, short bitno);

        byte[] Array(int address, byte[] bytes, bool flush);

        byte[] Byte(int address, byte data, bool flush);

        /// <summary>
        /// SInt writes a signed byte, while Byte writes an unsigned one.
        /// </summary>
        byte[] SInt(int address, sbyte data, bool flush);

        byte[] Float(int address, float value, Conversions conversion, bool flush);

        byte[] Double(int address, double value, Conversions conversion, bool flush);

        /// <summary>
        /// Reads length bytes starting at startbyte instead of writing.
        /// </summary>
        byte[] GetData(int startbyte, int length);

        byte[] Int16(int address, short data, Conversions conversion, bool flush);

        byte[] Int32(int address, int data, Conversions conversion, bool flush);

        byte[] Int64(int address, long data, Conversions conversion, bool flush);

        /// <summary>
        /// Boolean sets one bit to a given state, while Switch takes no state argument.
        /// </summary>
        byte[] Boolean(int address, short bit, bool state, bool flush);

        byte[] String(int address, string str, bool flush);

        byte[] Switch(int address, short bitno, bool flush);

        byte[] UInt16(int address, ushort data, Conversions conversion, bool flush);

        byte[] UInt32(int address, uint data, Conversions conversion, bool flush);

        byte[] UInt64(int address, ulong data, Conversions conversion, bool flush);

        bool Changed { get; set; }

    }
}
