using System.ComponentModel.DataAnnotations;
using System.Windows.Media;

namespace Ralsafen.Interfaces
{
    /// <summary>
    /// Only FileName has a setter; name, type, version and logo are read-only and come from the
    /// extension itself.
    /// </summary>
    public interface IApplicationExtension
    {
        /// <summary>
        /// The name of the extension.
        /// </summary>
        string Name { get; }

        /// <summary>
        /// The type of the extension.
        /// </summary>
        string Type { get; }

        /// <summary>
        /// The filename of the extension.
        /// </summary>
        string FileName { get; set; }

        /// <summary>
        /// The version of the extension.
        /// </summary>
        string Version { get; }

        /// <summary>
        /// The logo of the extension.
        /// </summary>
        ImageSource Logo { get; }
    }
}
