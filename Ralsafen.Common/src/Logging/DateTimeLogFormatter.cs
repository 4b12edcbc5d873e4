/*
 * Prefixes a log message with its own TimeStamp in a bracketed date-time pattern followed by a
 * space; replacing Format changes the prefix.
 */
using System;
using Ralsafen.Interfaces;

namespace Ralsafen.Common.Logging {
    public class DateTimeLogFormatter : ILogFormatter {
        public string Format { get; set; } = "[yyyy-MM-dd HH:mm:ss.fff] ";

        public string GetLogTime(ILog log) => log.TimeStamp.ToString(Format);

        public string FormatTimeStamp(DateTime ts) => ts.ToString(Format);
        
        public string ToString(ILog log) => GetLogTime(log) + log.Message;
    }
}
