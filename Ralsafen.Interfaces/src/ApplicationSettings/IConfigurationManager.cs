using System.IO;

namespace Ralsafen.Interfaces.ApplicationSettings
{
    /// <summary>
    /// Central registry of configuration repositories, keyed by Id. Register with replace set to
    /// false throws when the Id is already present. The single-argument overload adds or replaces.
    /// Both return the manager so calls can be chained. TryGetConfiguration&lt;T&gt; without an id
    /// uses the type as the key, so it only works when the type is unique. Startup, Ralsafen and
    /// Logging are the built-in repositories. Reset and Save act on every registered repository.
    /// </summary>
    public interface IConfigurationManager : IConfigurationProvider
    {
        /// <summary>
        /// Add or replace an application settings storage
        /// </summary>
        /// <param name="configuration">The storage to add or replace a current configuration</param>
        IConfigurationManager Register(IConfigurationRepository configuration);

        /// <summary>
        /// Add an application settings repository
        /// </summary>
        /// <param name="configuration">The repository to add</param>
        /// <param name="replace">When false, an exception will be thrown if a configuration with the same Id is already added.</param>
        IConfigurationManager Register(IConfigurationRepository configuration, bool replace);

        /// <summary>
        /// Gets an application settings repository by Id
        /// </summary>
        /// <param name="id">The id of the repository to get</param>
        IConfigurationRepository this[string id] { get; }

        /// <summary>
        /// Tries to get a application settings repository by Id and cast it to the desired type
        /// </summary>
        /// <param name="id">The id of the repository to get</param>
        /// <param name="settingsRepo">The output repository if found</param>
        /// <typeparam name="T">A type inheriting from IConfigurationRepository</typeparam>
        bool TryGetConfiguration<T>(string id, out T settingsRepo) where T : class, IConfigurationRepository;
        /// <summary>
        /// The type inheriting from IConfigurationRepository is used as the id of the repository to get - this will of course only work if no other repository are of the same type / share the same id
        /// </summary>
        /// <param name="settingsRepo">The output repository if found</param>
        /// <typeparam name="T">A type inheriting from IConfigurationRepository</typeparam>
        bool TryGetConfiguration<T>(out T settingsRepo) where T : class, IConfigurationRepository;

        /// <summary>
        /// The configuration used for application startup settings
        /// </summary>
        IStartupConfiguration Startup { get; }
        /// <summary>
        /// The configuration used for Ralsafen specific span settings
        /// </summary>
        IRalsafenConfiguration Ralsafen { get; }
        /// <summary>
        /// The configuration used for Ralsafen logging settings
        /// </summary>
        ILoggingConfiguration Logging { get; }

        /// <summary>
        /// Gets the path of a repository
        /// </summary>
        /// <param name="repo">The repository to get the path of</param>
        /// <param name="specifiedFile">A specified file - will only be used if the repository's initialize method was called with no path</param>
        /// <param name="repoLocation">The output path, if no location can be found, this variable will be null</param>
        bool GetRepoLocation(IConfigurationRepository repo, string specifiedFile, out FileInfo repoLocation);

        /// <summary>
        /// Resets all registered repositories
        /// </summary>
        void Reset();

        /// <summary>
        /// Saves all registered repositories
        /// </summary>
        void Save();
    }

    /// <summary>
    /// Returns a typed configuration. When no file exists, it returns a new T() with default
    /// settings and creates the file if createIfNotFound is true, which is the default. The
    /// fileName overload names the file to use instead of the type name.
    /// </summary>
    public interface IConfigurationProvider
    {
        /// <summary>
        /// Gets a configuration or returns a default instance with default settings if no config file was found. If none can be found, one can be created.
        /// </summary>
        /// <param name="createIfNotFound">When true and no file is found it will be created</param>
        /// <typeparam name="T">The type to check for</typeparam>
        /// <returns>Returns the configured configuration or a default instance if no configuration was found</returns>
        T GetConfigurationOrDefault<T>(bool createIfNotFound = true) where T : new();

        /// <summary>
        /// Gets a configuration or returns a default instance with default settings if no config file was found. If none can be found, one can be created.
        /// This method overload takes a file name to use if no configuration file was found by name instead of the type name.
        /// </summary>
        /// <param name="fileName">The name of the file</param>
        /// <param name="createIfNotFound">When true and no file is found it will be created</param>
        /// <typeparam name="T">The type to check for</typeparam>
        /// <returns>Returns the configured configuration or a default instance if no configuration was found</returns>
        T GetConfigurationOrDefault<T>(string fileName, bool createIfNotFound = true) where T : new();
    }
}
