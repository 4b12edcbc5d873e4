/*
 * Formatter that adds no time prefix: GetLogTime is empty and ToString returns the bare message.
 */
using System;
using Ralsafen.Interfaces;

namespace Ralsafen.Common.Logging {
    public class NoneLogFormatter : ILogFormatter {
        public string Format { get; set; } = "";

        public string GetLogTime(ILog log) => string.Empty;

        public string FormatTimeStamp(DateTime ts) => ts.ToString(Format);

        public string ToString(ILog log) => log.Message;
    }
}
