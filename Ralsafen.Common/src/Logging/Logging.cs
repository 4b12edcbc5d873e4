/*
 * Static facade that forwards every call to one ILoggingService, captured in the static
 * constructor. If Shared.LoggingService is null at that moment, NullLoggingService.Instance is
 * used instead, and a service assigned to Shared later is never seen. The DebugLog methods write
 * to the logger registered under "debuglog", looked up lazily.
 */
using System;
using Ralsafen.Interfaces;
using System.Windows.Media;

namespace Ralsafen.Common.Logging
{
    public static class Logging
    {
        private static readonly ILoggingService _loggingService;
        private static ILogTarget _debugLogTarget;

        static Logging()
        {
            // Runs once, on first use of the class, so Shared.LoggingService must be set before
            // any Logging call.
            _loggingService = Shared.LoggingService ?? NullLoggingService.Instance;
        }

        public static void Log(string message, LogFilter filter)
        {
            // Timestamps use DateTime.Now, which is local time.
            _loggingService.Log(new LogEntry(DateTime.Now, message, filter));
        }

        public static void Log(string message, LogFilter filter, Color color)
        {
            _loggingService.Log(new LogEntry(DateTime.Now, message, filter, color));
        }

        public static void Debug<T>(T message)
        {
            _loggingService.Debug(message);
        }

        public static void Information<T>(T message)
        {
            _loggingService.Information(message);
        }

        public static void Action<T>(T message)
        {
            _loggingService.Action(message);
        }

        public static void Communication<T>(T message)
        {
            _loggingService.Communication(message);
        }

        public static void System<T>(T message)
        {
            _loggingService.System(message);
        }

        public static void Warning<T>(T message)
        {
            _loggingService.Warning(message);
        }

        public static void Error<T>(T message)
        {
            _loggingService.Error(message);
        }

        public static void Exception<T>(T exception) where T : Exception
        {
            _loggingService.Exception(exception);
        }

        public static void Exception<T>(T exception, object context) where T : Exception
        {
            _loggingService.Exception(exception, context);
        }

        public static void AddSeparator()
        {
            _loggingService.AddSeparator();
        }

        public static void ClearLogView()
        {
            _loggingService.ClearLog();
        }
 
        public static ILogTarget GetLogTarget(string loggerId)
        {
            return _loggingService.GetLogger(loggerId);
        }

        /// <summary>
        /// With throwOnError false this behaves like the one-argument overload and may return null;
        /// with true, a missing logger becomes an ArgumentException.
        /// </summary>
        public static ILogTarget GetLogTarget(string loggerId, bool throwOnError)
        {
            if(!throwOnError)
                return _loggingService.GetLogger(loggerId);

            return _loggingService.GetLogger(loggerId) ?? throw new ArgumentException($"No LogTarget '{loggerId}' registered ?");
        }

        /// <summary>
        /// Caches the first non-null lookup. A null result is not cached, so the lookup repeats
        /// until a "debuglog" target is registered.
        /// </summary>
        private static ILogTarget DebugLogTarget => _debugLogTarget ?? (_debugLogTarget = _loggingService.GetLogger("debuglog"));

        /// <summary>
        /// By default a missing target throws; with throwOnError false the message is silently
        /// dropped.
        /// </summary>
        public static void DebugLog(string message, bool throwOnError = true)
        {
            if (throwOnError && DebugLogTarget == null)
                throw new ArgumentException("No LogTarget 'debuglog' registered ?");

            DebugLogTarget?.Log(new LogEntry(DateTime.Now, message, LogFilter.None));
        }

        /// <summary>
        /// Unlike the string overload, the exception overloads never throw and skip logging when no
        /// target exists.
        /// </summary>
        public static void DebugLog(Exception e)
        {
            DebugLogTarget?.Log(new ExceptionLogEntry(DateTime.Now, e));
        }

        /// <summary>
        /// Equivalent to the three-argument ExceptionLogEntry constructor with an empty message.
        /// </summary>
        public static void DebugLog(Exception e, object context)
        {
            DebugLogTarget?.Log(new ExceptionLogEntry(DateTime.Now, e) { Context = context });
        }
    }
}
