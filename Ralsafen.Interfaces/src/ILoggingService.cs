using System;
using System.Windows.Media;

namespace Ralsafen.Interfaces
{
    /// <summary>
    /// The primary interface for the logging service, used to log messages.
    /// </summary>
    public interface ILoggingService : ILogger, IDisposable
    {
        /// <summary>
        /// Gets the current <see cref="ILoggingSettings"/> being used by the LoggingService.
        /// </summary>
        ILoggingSettings Settings { get; }

        /// <summary>
        /// Determines whether the logTarget with the matching targetId is subscribed to the logging service.
        /// </summary>
        /// <param name="loggerId">LogTarget's Id.</param>
        bool IsSubscribed(string loggerId);

        /// <summary>
        /// Subscribes a logTarget object to log messages through the logging service.
        /// </summary>
        void Subscribe(ILogTarget logger);

        /// <summary>
        /// Unsubscribes the LogTarget from logging through the logging service.
        /// </summary>
        void Unsubscribe(ILogTarget logTarget);

        /// <summary>
        /// Adds the log entry to the logging service.
        /// </summary>
        void Log(ILog log);

        /// <summary>
        /// Adds the log entry with the information prodeuced based on the input parameters.
        /// </summary>
        /// <param name="message">The message for the log entry.</param>
        /// <param name="filter">Defines the type of log entry.</param>
        void Log(string message, LogFilter filter);

        /// <summary>
        /// Adds the log entry with the information prodeuced based on the input parameters.
        /// </summary>
        /// <param name="message">The message for the log entry.</param>
        /// <param name="filter">Defines the type of log entry.</param>
        /// <param name="color">The color of the log entry.</param>
        void Log(string message, LogFilter filter, Color color);

        /// <summary>
        /// Adds a log separator to the logging service, to visually separate log entries.
        /// </summary>
        void AddSeparator();

        /// <summary>
        /// Clears the log of all the entries.
        /// </summary>
        void ClearLog();

        /// <summary>
        /// Gets the desired logger.
        /// </summary>
        /// <param name="targetId">The Id of the logger.</param>
        ILogTarget GetLogger(string targetId);
    }
}
