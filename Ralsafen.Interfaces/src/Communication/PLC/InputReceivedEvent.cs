/*
 * Bit-level counterpart of InputDataReceivedEvent with address, bit number and state, raised
 * through IConnection.OnInputReceived.
 */
namespace Ralsafen.Interfaces.Communication.PLC
{
    public delegate void InputReceivedEvent(IConnection sender, uint address, byte bitno, string source, bool state, bool established);
}
