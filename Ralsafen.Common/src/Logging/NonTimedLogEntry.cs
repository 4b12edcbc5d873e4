/*
 * Entry whose timestamp is DateTime.MinValue, used as an "untimed" marker; the filter defaults to
 * None.
 */
using System;
using System.Windows.Media;
using Ralsafen.Interfaces;

namespace Ralsafen.Common.Logging
{
    public class NonTimedLogEntry : LogEntry
    {
        public NonTimedLogEntry(string message, LogFilter logFilter = LogFilter.None) : base(DateTime.MinValue, message, logFilter)
        {
        }

        public NonTimedLogEntry(string message, LogFilter logFilter, Color color) : base(DateTime.MinValue, message, logFilter, color)
        {
        }
    }
}
