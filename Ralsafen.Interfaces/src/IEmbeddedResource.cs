using System.IO;
using System.Reflection;

namespace Ralsafen.Interfaces
{
    /// <summary>
    /// Defines an embedded resource contained inside a dll
    /// </summary>
    public interface IEmbeddedResource
    {
        /// <summary>
        /// Returns the assembly containing the resource
        /// </summary>
        Assembly Assembly { get; }

        /// <summary>
        /// Returns the string format (filename extension) of the embedded resource
        /// <br>E.g. ".jpg", ".png", ".bmp"</br>
        /// </summary>
        string FileFormat { get; }

        /// <summary>
        /// Returns the filename of the embedded resource
        /// </summary>
        string Filename { get; }

        /// <summary>
        /// Returns the resourcename of the embedded resource
        /// </summary>
        string ResourceName { get; }

        /// <summary>
        /// Returns the name of the embedded resource, i.e. the filename without extension
        /// </summary>
        string Name { get; }

        /// <summary>
        /// Returns the stream containing the embedded resource
        /// </summary>
        Stream Stream { get; }

        /// <summary>
        /// Declared directly rather than inherited from IDisposable, so a using block cannot take
        /// this type; callers must call Dispose themselves once they are done with Stream.
        /// </summary>
        void Dispose();
    }
}
