/*
 * Entry for an input request, carrying only a timestamp and message under LogFilter.None.
 */
using System;
using Ralsafen.Interfaces;

namespace Ralsafen.Common.Logging
{
    public class InputRequestLogEntry : LogEntry
    {
        public InputRequestLogEntry(DateTime timeStamp, string message) : base(timeStamp, message, LogFilter.None)
        {
        }
    }
}
