namespace Ralsafen.Common.Logging
{
    /// <summary>
    /// The diagnostic signals.
    /// </summary>
    public enum Signs
    {
        /// <summary>
        /// No diagnostic signal.
        /// </summary>
        None,

        /// <summary>
        /// Each sign matches the IDiagnosticService method of the same name.
        /// </summary>
        Flash,

        Forbidden,

        Warning,

        Error,

        Stop,

        Check,

        Unknown,

        /// <summary>
        /// Information message
        /// </summary>
        Information
    }
}
