using System;

namespace Ralsafen.Interfaces.ApplicationSettings
{
    /// <summary>
    /// Base interface for all application settings repositories.
    /// </summary>
    public interface IConfigurationRepository
    {
        /// <summary>
        /// Raised with a message when loading or saving fails.
        /// </summary>
        event EventHandler<string> OnError;

        /// <summary>
        /// Key under which the repository is registered, which must be unique unless it is
        /// replaced.
        /// </summary>
        string Id { get; }

        /// <summary>
        /// False until one of the Initialize overloads has run.
        /// </summary>
        bool Initialized { get; }

        /// <summary>
        /// File name and full path of the underlying configuration file.
        /// </summary>
        string GetFileName();
        string GetFilePath();
        /// <summary>
        /// Initializes the setting repository to load or create properties based on an underlying configuration file with a default name.
        /// </summary>
        void Initialize();

        /// <summary>
        /// Initializes the setting repository to load or create properties based on an underlying configuration file with a specified file path / file name.
        /// </summary>
        /// <param name="filePath">File path and name of the underlying configuration file.</param>
        void Initialize(string filePath);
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
