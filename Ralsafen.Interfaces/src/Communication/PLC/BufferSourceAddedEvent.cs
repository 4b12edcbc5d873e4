/*
 * Handler signature taking the PLC connection, used by IConnection.OnBufferSourceAdded.
 */
namespace Ralsafen.Interfaces.Communication.PLC
{
    public delegate void BufferSourceAddedEvent(IConnection sender);
}
