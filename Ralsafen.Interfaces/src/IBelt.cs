using System.Numerics;
using System.Windows.Media;
using Ralsafen.Rendering.Interfaces.Mesh;

namespace Ralsafen.Interfaces
{
    /// <summary>
    /// Defines the Belt interface
    /// </summary>
    public interface IBelt : IConveyor
    {
        /// <summary>
        /// Indicates whether to observe the Belt or not
        /// </summary>
        bool Observe { get; set; }

        /// <summary>
        /// Indicates the speed of the belt
        /// </summary>
        float Speed { get; set; }

        /// <summary>
        /// Sets the Belt TrayColor
        /// </summary>
        Color TrayColor { set; }

        /// <summary>
        /// Sets the Belt SideColor
        /// </summary>
        Color SideColor { set; }

    }
}
