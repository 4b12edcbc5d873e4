using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;

namespace Ralsafen.Interfaces.ApplicationSettings
{
    /// <summary>
    /// Interface defining the contents of a settings repository containing Ralsafen application settings
    /// </summary>
    public interface IRalsafenConfiguration :
        IReadWriteConfiguration,
        IReadOnlyConfiguration,
        IConfigurationRepository
    {
        /// <summary>
        /// Gets or sets the latest known window top position.
        /// </summary>
        double WindowTop { get; set; }
        /// <summary>
        /// Gets or sets the latest known window left position.
        /// </summary>
        double WindowLeft { get; set; }
        /// <summary>
        /// Gets or sets the latest known window height.
        /// </summary>
        double WindowHeight { get; set; }
        /// <summary>
        /// Gets or sets the latest known window width.
        /// </summary>
        double WindowWidth { get; set; }
        /// <summary>
        /// Gets or sets the latest known window size.
        /// </summary>
        System.Drawing.Size WindowsSize { get; set; }
        /// <summary>
        /// Gets or sets the latest known window position.
        /// </summary>
        System.Drawing.Point WindowsPosition { get; set; }
        /// <summary>
        /// Gets or sets the latest known window state.
        /// </summary>
        WindowState WindowsState { get; set; }

        /// <summary>
        /// Gets or sets the list of recent files found in the settings repository.
        /// </summary>
        List<string> RecentFiles { get; set; }

        /// <summary>
        /// Gets or sets the theme name.
        /// </summary>
        string ThemeName { get; set; }

        /// <summary>
        /// Gets a Vector3 value based on a name.
        /// </summary>
        /// <param name="name">The name of the value.</param>
        /// <param name="defaultValue">Provide a default value option.</param>
        System.Numerics.Vector3 GetVector3Value(string name, System.Numerics.Vector3 defaultValue);

        /// <summary>
        /// Creates or updates a Vector3 value based on a name.
        /// </summary>
        /// <param name="name">The name of the value.</param>
        /// <param name="value">The value to assign.</param>
        void SetVector3Value(string name, System.Numerics.Vector3 value);

        /// <summary>
        /// Gets a brush value of a brush that is stored in the brush resources
        /// </summary>
        /// <param name="name">The name of the brush.</param>
        /// <param name="defaultValue">Provide a default value option.</param>
        Brush GetBrush(string name, Brush defaultValue);

        /// <summary>
        /// Creates or update a brush value based on a name.
        /// </summary>
        /// <param name="name">The name of the brush.</param>
        /// <param name="brush">The brush value to save</param>
        void SetBrush(string name, Brush brush);
    }
}
