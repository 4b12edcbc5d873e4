/*
 * Holds one static, settable configuration manager shared across the process; it stays null until
 * some caller assigns it.
 */
using Ralsafen.Interfaces.ApplicationSettings;

namespace Ralsafen.Common.ApplicationSettings
{
    public static class Settings
    {
        /// <summary>
        /// Configuration Manager.
        /// </summary>
        public static IConfigurationManager ConfigurationManager { get; set; }
    }
}
