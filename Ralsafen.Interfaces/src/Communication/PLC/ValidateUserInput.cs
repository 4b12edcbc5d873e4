/*
 * Validation handler returning bool, used by IConnection.OnValidate; the message is passed by ref
 * so a handler can replace it.
 */
namespace Ralsafen.Interfaces.Communication.PLC
{
    public delegate bool ValidateUserInputEvent(IConnection sender, ref string message);
}
