/*
 * Handler signature for a single bit: address, byte bit number, source, state and refresh flag,
 * used by IBufferInput.IOReceived.
 */
namespace Ralsafen.Interfaces.Communication.PLC
{
    public delegate void IOReceivedEvent(uint address, byte bitno, string source, bool state, bool refresh);
}
