/*
 * Transfer directions Send, Receive or Duplex, exposed as IConnection.Direction.
 */
namespace Ralsafen.Interfaces.Communication.PLC
{
    public enum Directions
    {
        Send,
        Receive,
        Duplex
    }
}
