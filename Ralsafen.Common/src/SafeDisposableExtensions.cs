/*
 * Disposes an object without letting exceptions escape: null is ignored, and any exception from
 * Dispose is handed to ExceptionLogger.
 */
using System;
using Ralsafen.Common.Logging;


namespace Ralsafen.Common
{
    public static class SafeDisposableExtensions
    {
        /// <summary>
        /// Fixed at type initialization to the debug log action, as the property has no setter.
        /// </summary>
        public static Action<Exception> ExceptionLogger { get; } = Logging.Logging.DebugLog;


        public static void SafeDispose(this IDisposable disposable)
        {
            try
            {
                if (disposable == null)
                {
                    return;
                }

                disposable.Dispose();
            }
            catch (Exception e)
            {
                ExceptionLogger?.Invoke(e);
            }
        }
    }
}
