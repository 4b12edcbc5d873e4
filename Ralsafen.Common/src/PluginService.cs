/*
 * Event argument types for three plugin loading stages. Before loading, they carry a Cancel flag a
 * handler may set; after loading, the loaded IPlugin; on failure, the extension, a reason and
 * settable details.
 */
using System;
using Ralsafen.Interfaces;


namespace Ralsafen.Common
{
    /// <summary>
    /// Provides simple lifecycle messaging for plugins loading.
    /// </summary>
    public class PluginLoadingEventArgs : EventArgs
    {
        public IApplicationExtension Plugin { get; }

        /// <summary>
        /// Indicates whether the loading plugin should be cancelled
        /// </summary>
        public bool Cancel { get; set; }


        public PluginLoadingEventArgs(IApplicationExtension plugin)
        {
            Plugin = plugin;
        }
    }

    public class PluginLoadedEventArgs : EventArgs
    {
        public IPlugin Plugin { get; }

        public PluginLoadedEventArgs(IPlugin plugin)
        {
            Plugin = plugin;
        }
    }

    public class PluginLoadErrorEventArgs : EventArgs
    {
        public IApplicationExtension Plugin { get; }
        public string Reason { get; }
        /// <summary>
        /// The constructor fixes only Plugin and Reason; Corrupt, Exception and Cancelled stay
        /// false or null unless the code raising the event sets them.
        /// </summary>
        public bool Corrupt { get; set; }
        public Exception Exception { get; set; }
        public bool Cancelled { get; set; }

        public PluginLoadErrorEventArgs(IApplicationExtension plugin, string reason)
        {
            Plugin = plugin;
            Reason = reason;
        }
    }
}
