/*
 * A log target that does nothing. Every method is empty, LoggerId and LoggerLocation stay null,
 * Active stays false, and Enabled only stores the value it is given.
 */
using System;
using System.Collections.Generic;

namespace Ralsafen.Interfaces
{
    public class NullLogTarget : ILogTarget, IDisposable
    {
        public void Dispose()
        {
        }

        public string LoggerId { get; }

        public string LoggerLocation { get; }

        public bool Enabled { get; set; }

        public bool Active { get; }

        public void Open()
        {
        }

        public void Close()
        {
        }

        public void Log(ILog log)
        {
        }

        public void Log(List<ILog> logs)
        {
        }

        public void ClearLog()
        {
        }

        /// <summary>
        /// One shared instance is created once and can be passed wherever a log target is required.
        /// </summary>
        public static ILogTarget Instance { get; } = new NullLogTarget();
    }
}
