namespace Ralsafen.Interfaces
{
    /// <summary>
    /// Turns an ILog into text. Setting Format changes the output of ToString(ILog), and
    /// FormatTimeStamp lets the time column follow its own format.
    /// </summary>
    public interface ILogFormatter
    {
        /// <summary>
        /// Used to define the log format.
        /// </summary>
        string Format { get; set; }

        /// <summary>
        /// Gets the log time from the log entry.
        /// </summary>
        /// <param name="log">The log entry to be formatted.</param>
        string GetLogTime(ILog log);

        /// <summary>
        /// Formats the log time stamp in reqired format.
        /// </summary>
        /// <param name="ts">TimeStamp of the log entry.</param>
        string FormatTimeStamp(System.DateTime ts);

        /// <summary>
        /// Formats the log entry to reqired format. This allows log format to be set using the log formatter property.
        /// </summary>
        /// <param name="log">The log entry to bo formatted.</param>
        /// <returns>The formatted log entry as a string.</returns>
        string ToString(ILog log);
    }
}
