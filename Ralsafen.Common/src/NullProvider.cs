/*
 * An empty plugin provider: its shared Instance reports no plugin files, as an empty array.
 */
using System.Collections.Generic;
using Ralsafen.Interfaces;


namespace Ralsafen.Common
{
    public class NullProvider : IPluginProvider
    {
        public static IPluginProvider Instance { get; } = new NullProvider();

        public IEnumerable<string> GetPluginFiles() => System.Array.Empty<string>();
    }
}
