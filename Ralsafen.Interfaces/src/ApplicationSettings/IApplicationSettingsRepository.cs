using System;

namespace Ralsafen.Interfaces.ApplicationSettings
{
    /// <summary>
    /// Base interface for application settings repositories.
    /// </summary>
    public interface IApplicationSettingsRepository
    {
        /// <summary>
        /// Raised with a message when the repository hits an error.
        /// </summary>
        event EventHandler<string> OnError;

        /// <summary>
        /// Key the repository is registered and looked up under.
        /// </summary>
        string Id { get; }

        /// <summary>
        /// Reset the setting repository data.
        /// </summary>
        void Reset();

        /// <summary>
        /// Save the setting repository data.
        /// </summary>
        void Save();
    }
}
