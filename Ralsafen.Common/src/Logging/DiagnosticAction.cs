namespace Ralsafen.Common.Logging
{
    /// <summary>
    /// The diagnostic action.
    /// </summary>
    public enum DiagnosticAction
    {
        /// <summary>
        /// The actions form a plain, ordered list and are not flags, so they cannot be combined.
        /// </summary>
        ALARM,

        TEMPORARY,

        TEMPORARYANDLOG,

        STICKY,

        REMOVE,

        NONE
    }
}
