/*
 * One log entry: its time, its level as text and its message.
 */
using System;

namespace Ralsafen.Interfaces
{
    public class LogRecord
    {
        public DateTime Time { get; set; }

        public string Level { get; set; }

        public string Message { get; set; }
    }
}
