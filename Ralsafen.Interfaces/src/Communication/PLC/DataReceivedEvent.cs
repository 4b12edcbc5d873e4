/*
 * Handler signature carrying an unsigned offset, source, raw bytes and refresh flag, used by
 * IBufferInput.OnDataReceived.
 */
namespace Ralsafen.Interfaces.Communication.PLC
{
    public delegate void DataReceivedEvent(uint offset, string source, byte[] data, bool refresh);
}
