/*
 * Two buffer kinds, Input and Output, read through IBuffer.BufferType.
 */
namespace Ralsafen.Interfaces.Communication.PLC
{
    public enum BufferTypes
    {
        Input,
        Output
    }
}
