/*
 * Declares the input side of a PLC buffer. Typed setters write a value at a byte address, and
 * multi-byte types take a Conversions byte order. It also has bit reads and writes, and three
 * events for buffer changes, bit input and data received.
 */
namespace Ralsafen.Interfaces.Communication.PLC
{
    public interface IBufferInput : IBuffer
    {
        event BufferChangedEvent OnBufferChanged;

        event IOReceivedEvent IOReceived;

        event DataReceivedEvent OnDataReceived;

        byte[] Extract(byte[] O);

        bool Active(int adresse, short bitno);

        void SetInput(int adresse, short bit, bool state);

        /// <summary>
        /// Redeclares IBuffer.Offset with the same signature; one implementing property satisfies
        /// both.
        /// </summary>
        int Offset { get; }

        /// <summary>
        /// Unlike IBufferOutput, these setters return nothing and take no flush flag.
        /// </summary>
        void Int16(int address, short value, Conversions conversion);

        void Byte(int address, byte value);

        void Int32(int address, int value, Conversions conversion);

        void Int64(int address, long value, Conversions conversion);

        void UInt16(int address, ushort value, Conversions conversion);

        void UInt32(int address, uint value, Conversions conversion);

        void UInt64(int address, ulong value, Conversions conversion);

        void String(int address, string value);

        void Float(int address, float value, Conversions conversion);

        void Double(int address, double value, Conversions conversion);

        void Array(int address, byte[] value);
    }
}
