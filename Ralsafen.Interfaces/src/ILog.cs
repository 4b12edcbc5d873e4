using System;
using System.Windows.Media;

namespace Ralsafen.Interfaces
{
    /// <summary>
    /// A single immutable log entry. Color is nullable, so an entry with no color of its own can
    /// fall back to the color of its LogFilter. Exception and Context may be null when the entry is
    /// a plain message.
    /// </summary>
    public interface ILog
    {
        /// <summary>
        /// Gets the time stamp of the log entry.
        /// </summary>
        DateTime TimeStamp { get; }

        /// <summary>
        /// Gets the message of the log entry. 
        /// </summary>
        string Message { get; }

        /// <summary>
        /// Gets the log type of the log entry.
        /// </summary>
        LogFilter LogFilter { get; }

        /// <summary>
        /// Gets the color of the log entry.
        /// </summary>
        Color? Color { get; }

        /// <summary>
        /// Extra contexual information to be included with the log.
        /// </summary>
        object Context { get; }

        /// <summary>
        /// ILog exception.
        /// </summary>
        Exception Exception { get; }
    }
}
