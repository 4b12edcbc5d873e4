/*
 * Log entry carrying an exception and an optional context object, always filed under
 * LogFilter.Error; the shorter constructors chain to the full one with a null context and an empty
 * message.
 */
using System;
using Ralsafen.Interfaces;

namespace Ralsafen.Common.Logging
{
    public class ExceptionLogEntry : LogEntry
    {
        public ExceptionLogEntry(DateTime timeStamp, Exception exception) : this(timeStamp, exception, null, string.Empty)
        {
        }

        public ExceptionLogEntry(DateTime timeStamp, Exception exception, object context) : this(timeStamp, exception,
            context, string.Empty)
        {
        }

        /// <summary>
        /// The message is stored as given; nothing here derives it from the exception.
        /// </summary>
        public ExceptionLogEntry(DateTime timeStamp, Exception exception, object context, string message) : base(
            timeStamp, message, LogFilter.Error)
        {
            Exception = exception;
            Context = context;
        }
    }
}
