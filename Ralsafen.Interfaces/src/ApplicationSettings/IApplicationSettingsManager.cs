namespace Ralsafen.Interfaces.ApplicationSettings
{
    /// <summary>
    /// Older settings manager built on IApplicationSettingsRepository. Repositories are looked up
    /// by Id, and Reset and Save act on every registered repository.
    /// </summary>
    public interface IApplicationSettingsManager
    {
        /// <summary>
        /// Gets an application settings repository by Id
        /// </summary>
        /// <param name="id">The id of the repository to get</param>
        IApplicationSettingsRepository this[string id] { get; }

        /// <summary>
        /// The repository used for application startup settings
        /// </summary>
        IStartupSettingsRepository StartupConfiguration { get; }

        /// <summary>
        /// The repository used for Ralsafen settings
        /// </summary>
        IRalsafenSettingsRepository Ralsafen { get; }

        /// <summary>
        /// The repository used for logging settings
        /// </summary>
        ILoggingSettingsRepository Logging { get; }

        /// <summary>
        /// Registers an application settings repository
        /// </summary>
        /// <param name="settingsRepository">The repository to register</param>
        void RegisterSettings(IApplicationSettingsRepository settingsRepository);

        /// <summary>
        /// Resets all registered repositories
        /// </summary>
        void Reset();

        /// <summary>
        /// Saves all registered repositories
        /// </summary>
        void Save();
    }
}
