/*
 * Writes lines at a log level, which is Information unless one is given.
 */
namespace Ralsafen.Interfaces
{
    public interface IConsole
    {
        void WriteLine(string s, LogFilter level = LogFilter.Information);
        void Clear();
    }
}
