/*
 * Empty-message entry under LogFilter.None that marks a separator at the given time.
 */
using System;
using Ralsafen.Interfaces;

namespace Ralsafen.Common.Logging
{
    public class SeparatorLogEntry : LogEntry
    {
        public SeparatorLogEntry(DateTime timeStamp) : base(timeStamp, string.Empty, LogFilter.None)
        {
        }
    }
}
