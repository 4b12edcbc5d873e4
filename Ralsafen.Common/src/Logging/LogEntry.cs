/*
 * Immutable log record holding a timestamp, message and filter, with a settable color, context and
 * exception added by the specialised entry types.
 */
using System;
using System.Windows.Media;
using Ralsafen.Interfaces;

namespace Ralsafen.Common.Logging
{
    public class LogEntry : ILog
    {
        public LogEntry(DateTime timeStamp, string message, LogFilter logFilter)
        {
            TimeStamp = timeStamp;
            Message = message;
            LogFilter = logFilter;
        }

        /// <summary>
        /// Color stays null when the three-argument constructor is used, which leaves coloring to
        /// whatever consumes the entry.
        /// </summary>
        public LogEntry(DateTime timeStamp, string message, LogFilter logFilter, Color color) : this(timeStamp, message, logFilter)
        {
            Color = color;
        }

        /// <summary>
        /// Clones every field from another ILog but substitutes the message, so an entry can be
        /// re-worded without losing its exception or context.
        /// </summary>
        public LogEntry(ILog copy, string message)
        {
            TimeStamp = copy.TimeStamp;
            Message = message;
            LogFilter = copy.LogFilter;
            Color = copy.Color;
            Context = copy.Context;
            Exception = copy.Exception;
        }

        public DateTime TimeStamp { get; }

        public string Message { get; }

        public LogFilter LogFilter { get; }

        public Color? Color { get; set; }

        public object Context { get; set; }

        public Exception Exception { get; set; }
    }
}
