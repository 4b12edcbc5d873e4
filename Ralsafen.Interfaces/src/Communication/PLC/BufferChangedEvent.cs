/*
 * Handler signature receiving an IBuffer, used by OnBufferChanged on input and output buffers.
 */
namespace Ralsafen.Interfaces.Communication.PLC
{
    public delegate void BufferChangedEvent(IBuffer buffer);
}
