namespace Ralsafen.Interfaces.Console
{
    public static class IConsoleExtensions
    {
        /// <summary>
        /// Shorthands that only fix the level; the Ralsafen.Interfaces.Console namespace must be
        /// imported to use them.
        /// </summary>
        public static void WriteLineSystem(this global::Ralsafen.Interfaces.IConsole console, string value) => console.WriteLine(value, LogFilter.System);
        public static void WriteLineWarning(this global::Ralsafen.Interfaces.IConsole console, string value) => console.WriteLine(value, LogFilter.Warning);
        public static void WriteLineError(this global::Ralsafen.Interfaces.IConsole console, string value) => console.WriteLine(value, LogFilter.Error);
    }
}
