using System;
using System.Collections.Generic;

namespace Ralsafen.Interfaces
{
    /// <summary>
    /// An output sink for log entries, such as a file, the console or memory. The expected
    /// lifecycle is Open, then Log, then Close. Calling Open again should report that the target is
    /// already open, and after Close the target should not be used. Enabled means the target should
    /// write, while Active means it is still writing, for example flushing to a file.
    /// </summary>
    public interface ILogTarget : IDisposable
    {
        /// <summary>
        /// Gets the logger id.
        /// </summary>
        string LoggerId { get; }

        /// <summary>
        /// Gets the logger location.
        /// </summary>
        string LoggerLocation { get; }

        /// <summary>
        /// Gets or sets whether the logger is enabled and therefore intended to write log entries.
        /// </summary>
        bool Enabled { get; set; }

        /// <summary>
        /// Gets whether the logger is still active, for example if the file logger is still writing to file.
        /// </summary>
        bool Active { get; }

        /// <summary>
        /// Opens the logger. The meaning and effect of each call is determined by the logger, but logger are normally
        /// expected to respond on subsequent calls that the logger is already open.
        /// </summary>
        void Open();

        /// <summary>
        /// Closes the logger, finalizing and cleaning up any open resources. After this has been called the logger
        /// should not be used anymore or expect to output any log message.
        /// </summary>
        void Close();

        /// <summary>
        /// Logs a message to the logger.
        /// </summary>
        /// <param name="log">Log to be logged</param>
        void Log(ILog log);

        /// <summary>
        /// Logs a list of messages to the logger.
        /// </summary>
        void Log(List<ILog> logs);

        /// <summary>
        /// Cleans the log in the passed log target.
        /// </summary>
        void ClearLog();
    }
}
