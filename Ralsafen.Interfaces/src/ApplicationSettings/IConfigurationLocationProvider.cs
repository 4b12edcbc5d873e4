using System.IO;

namespace Ralsafen.Interfaces.ApplicationSettings
{
    /// <summary>
    /// Resolves the file path of a repository. specifiedFile is used only when the repository was
    /// initialized without a path. It returns false with a null repoLocation when no location is
    /// found.
    /// </summary>
    public interface IConfigurationLocationProvider
    {
        /// <summary>
        /// Gets the path of a repository
        /// </summary>
        /// <param name="repo">The repository to get the path of</param>
        /// <param name="specifiedFile">A specified file - will only be used if the repository's initialize method was called with no path</param>
        /// <param name="repoLocation">The output path, if no location can be found, this variable will be null</param>
        bool GetRepoLocation(IConfigurationRepository repo, string specifiedFile, out FileInfo repoLocation);
    }
}
