/*
 * Declares the shared shape of PLC input and output buffers: a byte array, a source name, an
 * offset, a maximum and a unit size. Allocate takes a byte size and offset, optionally with a
 * unit.
 */
namespace Ralsafen.Interfaces.Communication.PLC
{
    public interface IBuffer
    {
        byte[] Data { get; }

        string Source { get; set; }

        int Offset { get; }

        int Max { get; }

        Units Unit { get; set; }

        BufferTypes BufferType { get; }

        void Allocate(int bytesize, int offset);

        void Allocate(int bytesize, int offset, Units unit);
    }
}
