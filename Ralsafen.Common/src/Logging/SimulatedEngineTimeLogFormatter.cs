/*
 * Prefixes messages with the engine's simulated time at the moment of formatting, not with the
 * log's TimeStamp.
 */
using System;
using Ralsafen.Interfaces;

namespace Ralsafen.Common.Logging {
    public class SimulatedEngineTimeLogFormatter : ILogFormatter {
        public string Format { get; set; } = @"[{0:dd\.hh\:mm\:ss\.fff}] ";

        /// <summary>
        /// SimulatedTime is read as seconds, so 90.25 gives "[00.00:01:30.250] ".
        /// </summary>
        public string GetLogTime(ILog log) => string.Format(Format, TimeSpan.FromSeconds(EngineStates.Timing.SimulatedTime));

        public string FormatTimeStamp(DateTime ts) => string.Format(Format, ts);

        public string ToString(ILog log) => GetLogTime(log) + log.Message;
    }
}
