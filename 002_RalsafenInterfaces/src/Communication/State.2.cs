namespace Ralsafen.Interfaces.Communication
{
    /// <summary>
    /// Values are numbered 0 to 5 in declaration order. Inserting or reordering members changes any
    /// stored or transmitted number.
    /// </summary>
    public enum State
    {
        Idle,
        Listening,
        Disconnected,
        Connecting,
        Failed,
        Connected
    }
}
