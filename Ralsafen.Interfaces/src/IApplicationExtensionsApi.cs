/*
 * Returns the currently loaded application extensions as a read-only collection.
 */
using System.Collections.Generic;

namespace Ralsafen.Interfaces
{
    public interface IApplicationExtensionsApi
    {
        IReadOnlyCollection<IApplicationExtension> GetLoadedExtensions();
    }
}
