namespace Galrimex.Communication.Protocol
{
    /// <summary>
    /// The states of a TCP connection, passed to TCP.ChangingState.
    /// Values are numbered 0 to 5 in declaration order. Inserting or reordering members changes any
    /// stored or transmitted number.
    /// </summary>
    public enum States
    {
        Idle,
        Listening,
        Disconnected,
        Connecting,
        Failed,
        Connected
    }
}
