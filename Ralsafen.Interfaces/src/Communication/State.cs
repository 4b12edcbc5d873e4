/*
 * Connection states. Connected is the zero value, so a State that was never set reads as
 * Connected.
 */
namespace Ralsafen.Interfaces.Communication
{
    public enum State
    {
        Connected,
        InError,
        KeepAlive,
        Connecting,
        Disabled,
        Disposing,
        Disposed
    }
}
