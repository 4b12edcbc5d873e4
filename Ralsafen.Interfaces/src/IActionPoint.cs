using System;
using Ralsafen.Core.Routes;

namespace Ralsafen.Interfaces
{
    /// <summary>
    /// Interface for ActionPoint
    /// </summary>
    public interface IActionPoint : IComparable, INode, IDisposable, ILabel
    {
        /// <summary>
        /// Method to be called when user has double clicked the ActionPoint
        /// </summary>
        void DoubleClick();

        /// <summary>
        /// Indicates whether the ActionPoint is active or not
        /// </summary>
        bool Active { get; }

        /// <summary>
        ///Color of the actionPoint
        /// </summary>
        System.Windows.Media.Color Color { get; set; }

        /// <summary>
        /// Indicates whether the ActionPoint is disposed or not
        /// </summary>
        bool Disposed { get; }

        /// <summary>
        /// Indicates the distance to a belt or rollerbed tray
        /// </summary>
        float Distance { get; set; }

        /// <summary>
        /// Indicates whether the ActionPoint is enabled or not
        /// </summary>
        bool Enabled { get; set; }

        /// <summary>
        /// The Id of the ActionPoint
        /// </summary>
        ulong EntityId { get; set; }

        bool Highlightload { get; set; }

        /// <summary>
        /// Indicates whether the ActionPoint is hosted or not
        /// </summary>
        bool Hosted { get; }

        /// <summary>
        /// Image of the ActionPoint
        /// </summary>
        System.Windows.Media.ImageSource Image { get; }

        /// <summary>
        /// Indicates whether the ActionPoint is locked or not
        /// </summary>
        bool Locked { get; set; }

        /// <summary>
        /// Indicates whether the ActionPoint is observable or not
        /// </summary>
        bool Observe { get; set; }

        /// <summary>
        /// Orientation is given only as a System.Numerics 4x4 matrix; this interface has no
        /// separate yaw, pitch or roll members.
        /// </summary>
        System.Numerics.Matrix4x4 Orientation { get; set; }

        /// <summary>
        /// Indicates whether the ActionPoint is selectable or not
        /// </summary>
        bool Selectable { get; set; }

        /// <summary>
        /// The event that is called when the name of the object is changed
        /// </summary>
        event EventHandler<NameChangedEventArgs> OnNameChanged;

        /// <summary>
        /// Raised on disposal with plain EventArgs, so handlers get no data beyond the sender.
        /// </summary>
        event EventHandler OnDisposed;

        /// <summary>
        /// The display name of the object
        /// </summary>
        string Text { get; set; }

        /// <summary>
        /// Deselects the object
        /// </summary>
        void Deselect();

        /// <summary>
        /// Method to be called when a key has been pressed
        /// </summary>
        /// <param name="e"> Passes the key that was pressed </param>
        void KeyDown(System.Windows.Input.KeyEventArgs e);

        /// <summary>
        /// Releases the ActionPoint
        /// </summary>
        void Release();

        /// <summary>
        /// Read-only here, unlike IAssembly.Help, so help text cannot be set through this
        /// interface.
        /// </summary>
        string Help { get; }

        /// <summary>
        /// Spelled Moveable, while IAssembly uses Movable and CanMove; implementers must match this
        /// exact name.
        /// </summary>
        bool Moveable { get; }
    }
}
