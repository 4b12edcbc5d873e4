using System.Windows.Media;

namespace Ralsafen.Interfaces.ApplicationSettings
{
    /// <summary>
    /// Settings repository storing named values.
    /// </summary>
    public interface IBasicSettingsRepository : IApplicationSettingsRepository
    {
        /// <summary>
        /// Gets or sets whether a missing entry is created when it is requested.
        /// </summary>
        bool CreateEntryIfMissing { get; set; }

        /// <summary>
        /// Gets a string value based on a name.
        /// </summary>
        /// <param name="name">The name of the value.</param>
        /// <param name="defaultValue">Provide a default value option.</param>
        string GetValue(string name, string defaultValue);

        /// <summary>
        /// Creates or updates a string value based on a name.
        /// </summary>
        /// <param name="name">The name of the value.</param>
        /// <param name="value">The value to assign.</param>
        void SetValue(string name, string value);

        /// <summary>
        /// Removes a value based on a name.
        /// </summary>
        /// <param name="name">The name of the value.</param>
        void RemoveValue(string name);

        /// <summary>
        /// Gets a boolean value based on a name.
        /// </summary>
        /// <param name="name">The name of the value.</param>
        /// <param name="defaultValue">Provide a default value option.</param>
        bool GetBooleanValue(string name, bool defaultValue);

        /// <summary>
        /// Creates or updates a boolean value based on a name.
        /// </summary>
        /// <param name="name">The name of the value.</param>
        /// <param name="value">The value to assign.</param>
        void SetBooleanValue(string name, bool value);

        /// <summary>
        /// Gets a color value based on a name.
        /// </summary>
        /// <param name="name">The name of the color.</param>
        /// <param name="defaultValue">Provide a default value option.</param>
        Color GetColor(string name, Color defaultValue);

        /// <summary>
        /// Creates or updates a color value based on a name.
        /// </summary>
        /// <param name="name">The name of the color.</param>
        /// <param name="color">The color value to save.</param>
        void SetColor(string name, Color color);
    }
}
