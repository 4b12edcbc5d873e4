/*
 * Byte order choices passed to the multi-byte reads and writes of PLC buffers.
 */
namespace Ralsafen.Interfaces.Communication.PLC
{
    public enum Conversions
    {
        BigEdian,
        LittleEdian
    }
}
