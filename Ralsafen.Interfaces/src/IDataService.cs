/*
 * Reads a file's text together with a success flag, and lists the files under a path.
 */
namespace Ralsafen.Interfaces
{
    public interface IDataService
    {
        (bool Success, string Value) Read(string filename);

        string[] GetFiles(string path, bool absolutePath = false);
    }
}
