namespace Ralsafen.Common
{
    /// <summary>
    /// Represents the type of the plugin.
    /// </summary>
    public static class PluginType
    {
        /// <summary>
        /// The basic plugin
        /// </summary>
        public const string BasicPlugin = "Plugin";

        /// <summary>
        /// The catalog
        /// </summary>
        public const string Catalog = "Catalog";

        /// <summary>
        /// The controller
        /// </summary>
        public const string Controller = "Controller";

        /// <summary>
        /// The engine
        /// </summary>
        public const string Engine = "Engine";
    }
}
