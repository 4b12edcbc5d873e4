using System;
using System.IO;
using System.Windows.Media;

namespace Ralsafen.Interfaces.Console
{
    /// <summary>
    /// Disposable, so the owner must dispose it to release the streams.
    /// </summary>
    public interface IConsole : IDisposable
    {
        TextReader In { get; }

        TextWriter Out { get; }

        TextWriter Error { get; }

        void Clear();

        /// <summary>
        /// Re eOpens the Out stream so the termial can be re-attached after a process is terminated by outsiders.
        /// </summary>
        /// <returns>True if succeeded</returns>
        bool ReopenOut();

        string ReadLine();

        /// <summary>
        /// When intercept is true the key is read but not echoed.
        /// </summary>
        ConsoleKeyInfo ReadKey(bool intercept);

        void WriteLine();

        void WriteLine(string value);

        void WriteLine(string value, LogFilter filter);

        void WriteLine(string value, LogFilter filter, ConsoleColor color);

        /// <summary>
        /// Takes a WPF System.Windows.Media.Color, while the other overloads take ConsoleColor.
        /// Write has no Color overload.
        /// </summary>
        void WriteLine(string value, LogFilter filter, Color color);

        void Write(string value);

        void Write(string value, LogFilter filter);

        void Write(string value, LogFilter filter, ConsoleColor color);

        /// <summary>
        /// The percent value is passed on as given; the range it accepts is up to the
        /// implementation.
        /// </summary>
        void Spin(string text, int percent, LogFilter filter);
    }
}
