using System;
using System.Numerics;
using System.Windows.Media;

namespace Ralsafen.Interfaces
{
    /// <summary>
    /// Arrow interface
    /// </summary>
    public interface IArrow : ILabel, IDisposable
    {
        /// <summary>
        /// Event raised when the arrow is double clicked
        /// </summary>
        event EventHandler OnDoubleClick;

        /// <summary>
        /// Color of the arrow
        /// </summary>
        Color Color { get; set; }

        /// <summary>
        /// Length of the arrow
        /// </summary>
        float Length { get; set; }

        /// <summary>
        /// Only yaw has an offset member; the arrow exposes no pitch or roll offset and no
        /// direction vector on this interface.
        /// </summary>
        float LocalDirectionYawOffset { get; set; }

        /// <summary>
        /// Position of the arrow relative to the assembly
        /// </summary>
        Vector3 LocalPosition { get; set; }

        /// <summary>
        /// Vector3 position of the arrow in world frame
        /// </summary>
        Vector3 Position { get; set; }

        /// <summary>
        /// Indicates whether the arrow is visible or not
        /// </summary>
        bool Visible { get; set; }

        /// <summary>
        /// Width of the arrow
        /// </summary>
        float Width { get; set; }

        /// <summary>
        /// This is invoked upon when a user moving backwards with the arrow
        /// </summary>
        void Backward();

        /// <summary>
        /// This is invoked upon when a user moving forwards with the arrow
        /// </summary>
        void Forward();

        /// <summary>
        /// Method to be called when double click on the arrow
        /// </summary>
        void DoubleClick();
    }
}
