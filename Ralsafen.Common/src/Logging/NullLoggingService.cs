/*
 * ILoggingService whose members do nothing, for code that needs a logging service when none is set
 * up. Instance is one shared object.
 */
using System.Windows.Media;
using Ralsafen.Interfaces;

namespace Ralsafen.Common.Logging {
    public class NullLoggingService : ILoggingService {
        public static ILoggingService Instance { get; } = new NullLoggingService();

        public void Debug<T>(T message) { }

        public void Information<T>(T message) { }

        public void Action<T>(T message) { }

        public void Communication<T>(T message) { }

        public void System<T>(T message) { }

        public void Warning<T>(T message) { }

        public void Error<T>(T message) { }

        public void Exception<T>(T exception) where T : System.Exception { }

        public void Exception<T>(T exception, object context) where T : System.Exception { }

        /// <summary>
        /// Subscribe keeps nothing, so no id is ever reported as subscribed.
        /// </summary>
        public bool IsSubscribed(string loggerId) {
            return false;
        }

        public void Subscribe(ILogTarget logger) { }

        public void Unsubscribe(ILogTarget logTarget) { }

        public void Log(ILog log) { }

        public void Log(string message, LogFilter filter) { }

        public void Log(string message, LogFilter filter, Color color) { }

        public void AddSeparator() { }

        public void ClearLog() { }

        /// <summary>
        /// No targets are ever held, so every lookup yields null.
        /// </summary>
        public ILogTarget GetLogger(string targetId) {
            return null;
        }

        public void Dispose() { }

        /// <summary>
        /// Never assigned, so it is always null.
        /// </summary>
        public ILoggingSettings Settings { get; }
    }
}
