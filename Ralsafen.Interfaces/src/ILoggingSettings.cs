/*
 * Declares the logging settings contract and the enums and constants it relies on: a flag set of
 * log types, modes for color, time, file naming and wrapping, and file size limits. Settings raise
 * property-change notifications. Colors are looked up per log type, through GetLogTypeColor and
 * LogColors for on-screen output and through the console variants for console output.
 */
using System.ComponentModel;
using System.Windows.Media;

namespace Ralsafen.Interfaces
{
    public interface ILoggingSettings : INotifyPropertyChanged
    {
        LogFilter LogFilter { get; set; }

        LoggingColorMode LogColorMode { get; set; }

        LoggingTimeMode LogTimeMode { get; set; }

        string LogFormat { get; }

        LoggingFileMode LogFileMode { get; set; }

        LoggingFileWrapMode LogFileWrapMode { get; set; }

        LoggingFileSizeLimit LogFileSizeLimit { get; set; }

        System.Drawing.Font LogFont { get; set; }

        string FilterText { get; set; }

        string HighlightText { get; set; }

        Color HighlightColor { get; set; }

        bool SearchAssembly { get; set; }

        bool SplitLogsOnNewLine { get; set; }

        ILogFormatter GetLogFormatter();

        Color GetLogTypeColor(LogFilter filter);

        System.ConsoleColor GetConsoleLogTypeColor(LogFilter filter);

        ILogTypeProperty<Color> LogColors { get; }

        ILogTypeProperty<System.ConsoleColor> ConsoleLogColors { get; }
    }

    /// <summary>
    /// Each member is a distinct power of two, so log types combine with bitwise OR. For example,
    /// Error | Warning = 4 | 32 = 36. None (0) sets no bits.
    /// </summary>
    [System.Flags]
    public enum LogFilter
    {
        None = 0,
        Action = 1,
        Communication = 2,
        Error = 4,
        System = 8,
        Debug = 16,
        Warning = 32,
        Information = 64
    }

    /// <summary>
    /// These ids are const, so their values are compiled into calling assemblies. Changing one
    /// requires rebuilding every consumer that uses it.
    /// </summary>
    public static class LoggerId
    {
        public const string DebugLog = "debuglog";
        public const string MainConsole = "console";
        public const string LogViewer = "logviewer";
        public const string ModelFileLog = "modelfilelog";
        public const string LiveLog = "memorylog";
    }

    /// <summary>
    /// Members are numbered implicitly from 0, so None is also the default value. The same holds
    /// for LoggingTimeMode and LoggingFileMode.
    /// </summary>
    public enum LoggingColorMode
    {
        None,
        Monochrome,
        Color
    }

    public enum LoggingTimeMode
    {
        None,
        Clock,
        Elapsed,
        Simulated,
        DateTime
    }

    public enum LoggingFileMode
    {
        None,
        File,
        FileDate,
        FileModelName
    }

    /// <summary>
    /// Continuous is fixed at 0, so Wrap is 1 and CreateNew is 2. The Display names supply the
    /// user-facing text.
    /// </summary>
    public enum LoggingFileWrapMode
    {
        [System.ComponentModel.DataAnnotations.Display(Name = "Continuous")]
        Continuous = 0,
        [System.ComponentModel.DataAnnotations.Display(Name = "Wrap")]
        Wrap,
        [System.ComponentModel.DataAnnotations.Display(Name = "Create new")]
        CreateNew
    }

    /// <summary>
    /// Each member's numeric value equals its size in megabytes, so casting to int gives the count
    /// directly; for example, Limit50Mb gives 50. No member is 0, so the default value of this enum
    /// matches no named member.
    /// </summary>
    public enum LoggingFileSizeLimit
    {
        [System.ComponentModel.DataAnnotations.Display(Name = "1 Mb")] Limit1Mb = 1,
        [System.ComponentModel.DataAnnotations.Display(Name = "5 Mb")] Limit5Mb = 5,
        [System.ComponentModel.DataAnnotations.Display(Name = "10 Mb")] Limit10Mb = 10,
        [System.ComponentModel.DataAnnotations.Display(Name = "20 Mb")] Limit20Mb = 20,
        [System.ComponentModel.DataAnnotations.Display(Name = "50 Mb")] Limit50Mb = 50,
        [System.ComponentModel.DataAnnotations.Display(Name = "100 Mb")] Limit100Mb = 100,
        [System.ComponentModel.DataAnnotations.Display(Name = "200 Mb")] Limit200Mb = 200,
        [System.ComponentModel.DataAnnotations.Display(Name = "500 Mb")] Limit500Mb = 500
    }
}
