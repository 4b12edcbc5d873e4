namespace Ralsafen.Interfaces
{
    /// <summary>
    /// Typed logging front end. Each method fixes the LogFilter of the entry and takes the current
    /// thread context, so callers pass only the message. Exception overloads accept only
    /// System.Exception subtypes. The overload with context attaches extra data that ends up in
    /// ILog.Context.
    /// </summary>
    public interface ILogger
    {
        /// <summary>
        /// Logs a message to the logger with the current thread context and log type of Debug.
        /// </summary>
        void Debug<T>(T message);

        /// <summary>
        /// Logs a message to the logger with the current thread context and log type of Information.
        /// </summary>
        void Information<T>(T message);

        /// <summary>
        /// Logs a message to the logger with the current thread context and log type of Action.
        /// </summary>
        void Action<T>(T message);

        /// <summary>
        /// Logs a message to the logger with the current thread context and log type of Communication.
        /// </summary>
        void Communication<T>(T message);

        /// <summary>
        /// Logs a message to the logger with the current thread context and log type of System.
        /// </summary>
        void System<T>(T message);

        /// <summary>
        /// Logs a message to the logger with the current thread context and log type of Warning.
        /// </summary>
        void Warning<T>(T message);

        /// <summary>
        /// Logs a message to the logger with the current thread context and log type of Error.
        /// </summary>
        void Error<T>(T message);

        /// <summary>
        /// Logs a message to the logger with the current thread context and log type of Exception.
        /// </summary>
        void Exception<T>(T exception) where T : System.Exception;
        
        /// <summary>
        /// Logs a message to the logger with the current thread context and log type of Exception.
        /// </summary>
        void Exception<T>(T exception, object context) where T :System.Exception;
    }
}
