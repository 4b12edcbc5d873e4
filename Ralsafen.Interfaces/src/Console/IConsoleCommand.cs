/*
 * A console command with a CommandMatches string array, an Execute over argument strings, and a
 * settable handler reference.
 */
namespace Ralsafen.Interfaces.Console
{
    public interface IConsoleCommand
    {
        string[] CommandMatches { get; }

        bool Execute(string[] args);

        IConsoleHandler ConsoleHandler { get; set; }
    }
}
