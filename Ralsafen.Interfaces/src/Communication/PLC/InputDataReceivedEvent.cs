/*
 * Like DataReceivedEvent but adds the sending connection and an established flag, used by
 * IConnection.OnInputDataReceived.
 */
namespace Ralsafen.Interfaces.Communication.PLC
{
    public delegate void InputDataReceivedEvent(IConnection sender, uint startadresse, string source, byte[] data, bool established);
}
