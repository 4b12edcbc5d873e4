/*
 * Static logging facade that forwards each severity call to a replaceable ILogger, defaulting to a
 * console logger; setting Logger to null silences everything, since every forwarder uses a
 * null-conditional call.
 */
using System;
using Ralsafen.Rendering.Interfaces;
using Ralsafen.Rendering.Interfaces.Logging;

namespace Ralsafen.Rendering.Common
{
    public static class Log
    {
        public static ILogger Logger { get; set; } = new DefaultLogger();

        public static void Debug(string msg) => Logger?.Debug(msg);

        public static void System(string msg) => Logger?.System(msg);

        public static void Information(string msg) => Logger?.Information(msg);

        public static void Communication(string msg) => Logger?.Communication(msg);

        public static void Warning(string msg) => Logger?.Warning(msg);

        public static void Error(string msg) => Logger?.Error(msg);

        public static void Exception<T>(T e) where T : Exception => Logger?.Exception(e);

        public static void Exception<T>(T e, object context) where T : Exception => Logger?.Exception(e, context);
    }

    /// <summary>
    /// Writes every level identically to the console, with no level tag, so Debug and Error output
    /// look the same.
    /// </summary>
    internal class DefaultLogger : ILogger
    {
        public void Debug<T>(T msgObj) => Console.WriteLine(msgObj);

        public void Information<T>(T msgObj) => Console.WriteLine(msgObj);

        public void System<T>(T msgObj) => Console.WriteLine(msgObj);

        public void Communication<T>(T msgObj) => Console.WriteLine(msgObj);

        public void Warning<T>(T msgObj) => Console.WriteLine(msgObj);

        public void Error<T>(T msgObj) => Console.WriteLine(msgObj);

        public void Exception<T>(T e) where T : Exception => Console.WriteLine(e);

        /// <summary>
        /// A context of "load" and an exception give "load - " followed by the exception's ToString
        /// text; a null context gives just " - " and the exception.
        /// </summary>
        public void Exception<T>(T e, object context) where T : Exception => Console.WriteLine(context + " - " + e);
    }
}
