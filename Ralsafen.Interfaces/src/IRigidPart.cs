using Ralsafen.Rendering.Interfaces.Mesh;
using Ralsafen.Rendering.Interfaces;
using System;
using System.Numerics;
using System.Windows.Media;

namespace Ralsafen.Interfaces
{
    /// <summary>
    /// A rigid part is both an actor and a mesh
    /// </summary>
    public interface IRigidPart : IDisposable, IMeshObject, ISceneObject
    {
        /// <summary>
        /// The rigid part is both a physics actor and a mesh. These members cover its look, its
        /// selection state and its transform. Local values are relative to Parent, while Position
        /// and Orientation are world values.
        /// </summary>
        Color Color { get; set; }

        /// <summary>
        /// It is used when loading model. Should be set to true when all properties is loaded from xml-file.
        /// </summary>
        bool Configured { get; }

        bool Disposed { get; }

        /// <summary>
        /// Set while disposal is in progress, before Disposed becomes true.
        /// </summary>
        bool Disposing { get; set; }

        /// <summary>
        /// When true, the user may move the part with the mouse through MoveByMouse.
        /// </summary>
        bool Dragable { get; set; }

        bool Enabled { get; set; }

        /// <summary>
        /// Surface friction used by the physics engine.
        /// </summary>
        IFriction Friction { get; set; }
        Matrix4x4 LocalOrientation { get; set; }
        float LocalPitch { get; set; }
        Vector3 LocalPosition { get; set; }
        float LocalRoll { get; set; }
        float LocalYaw { get; set; }

        /// <summary>
        /// Name of the part.
        /// </summary>
        string Name { get; set; }

        Matrix4x4 Orientation { get; set; }

        /// <summary>
        /// Gets the parent entity.
        /// </summary>
        /// <remarks>
        /// Gets the Load or Route if a load.
        /// </remarks>
        IEntity Parent { get; }

        float Pitch { get; set; }

        Vector3 Position { get; set; }

        float Roll { get; set; }

        bool Selected { get; set; }

        /// <summary>
        /// True only when the selection came from the user, as opposed to Selected being set from
        /// code.
        /// </summary>
        bool UserSelected { get; }

        float Yaw { get; set; }

        bool Visible { get; set; }

        void Deselect();

        void Highlight(Color color);

        void MouseUp();

        /// <summary>
        /// Moves the part by delta, in meters. It returns whether the move was applied.
        /// </summary>
        bool MoveByMouse(Vector3 delta);

        /// <summary>
        /// Tries to pick this part. It returns true on a hit.
        /// </summary>
        bool Pick();

        void Select();
    }
}
