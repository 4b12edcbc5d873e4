/*
 * Declares a logger contract with an Enabled switch, plain or time-stamped writes, and flush,
 * truncate and close operations.
 */
namespace Ralsafen.Interfaces
{
    public interface IFileLogger
    {
        bool Enabled { get; set; }
        void WriteDateTime(string logMessage);
        void Write(string time, string logMessage);
        void WriteTime(string logMessage);
        void Flush();
        void Write(string logMessage);
        void Trunc();
        void Close();
    }
}
