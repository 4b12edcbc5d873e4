/*
 * Prefixes messages with the engine's elapsed time at the moment of formatting, not with the log's
 * TimeStamp.
 */
using System;
using Ralsafen.Interfaces;

namespace Ralsafen.Common.Logging {
    public class ElapsedEngineTimeLogFormatter : ILogFormatter {
        public string Format { get; set; } = @"[{0:dd\.hh\:mm\:ss\.fff}] ";

        /// <summary>
        /// ElapsedTime is read as seconds, so 3661.5 gives "[00.01:01:01.500] ".
        /// </summary>
        public string GetLogTime(ILog log) => string.Format(Format, TimeSpan.FromSeconds(EngineStates.Timing.ElapsedTime));

        public string FormatTimeStamp(DateTime ts) => string.Format(Format, ts);

        public string ToString(ILog log) => GetLogTime(log) + log.Message;
    }
}
