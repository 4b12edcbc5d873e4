/*
 * Declares two ways to read log entries: a page chosen by level, start index and row count, or a
 * query string.
 */
using System.Collections.Generic;

namespace Ralsafen.Interfaces
{
    public interface ILogProvider
    {
        IReadOnlyList<ILog> Fetch(string logLevel = "", int index = 0, int rows = 100);

        IReadOnlyList<ILog> Query(string queryStr);
    }
}
