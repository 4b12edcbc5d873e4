using Ralsafen.Rendering.Interfaces;
using System;
using System.Numerics;
using System.Windows.Media;

namespace Ralsafen.Interfaces
{
    /// <summary>
    /// Defines an object fixpoint that can snap to another fixpoint
    /// </summary>
    public interface IFixPoint : IDisposable
    {
        /// <summary>
        /// Specifies the radius of the approximately location for a snap event
        /// </summary>
        float CollisionRadius { get; set; }


        /// <summary>
        /// Specifies the color of the normal visible fixpoint
        /// </summary>
        Color Color { get; set; }

        /// <summary>
        /// Specifies if the fixpoint is enabled
        /// </summary>
        bool Enabled { get; set; }

        /// <summary>
        /// Specifies the height of the fixpoint sphere
        /// </summary>
        float Height { get; set; }

        /// <summary>
        /// Returns the index of the fixpoint
        /// </summary>
        int Index { get; }

        /// <summary>
        /// Returns true if the fixpoint is snapped to another fixpoint
        /// </summary>
        bool IsSnapped { get; }

        /// <summary>
        /// Specifies the length of the fixpoint sphere
        /// </summary>
        float Length { get; set; }

        /// <summary>
        /// If true then multiple fixpoints can be snapped to this fixpoint
        /// </summary>
        bool MultipleSnapping { get; set; }

        /// <summary>
        /// Specifies the position of the fixpoint
        /// </summary>
        Vector3 Position { get; set; }

        /// <summary>
        /// Specifies the size of the fixpoint sphere
        /// </summary>
        Vector3 Size { get; }

        /// <summary>
        /// Specifies the snap direction of the fixpoint
        /// </summary>
        Vector3 SnapDirection { get; set; }

        /// <summary>
        /// If true the fixpoint is visible
        /// </summary>
        bool Visible { get; set; }

        /// <summary>
        /// Specifies the width of the fixpoint sphere
        /// </summary>
        float Width { get; set; }

        /// <summary>
        /// Returns true if this fixpoint is disposed
        /// </summary>
        bool Disposed { get; }

        /// <summary>
        /// If true the fixpoint is locked and cannot be moved
        /// </summary>
        bool Locked { get; set; }

        /// <summary>
        /// Returns the transformation matrix of the fixpoint
        /// </summary>
        Matrix4x4 Orientation { get; set; }

        /// <summary>
        ///  Returns the euler pitch rotation of the fixpoint
        /// </summary>
        float Pitch { get; set; }

        /// <summary>
        /// Returns the euler roll rotation of the fixpoint
        /// </summary>
        float Roll { get; set; }
        
        /// <summary>
        /// Returns the euler yaw rotation of the fixpoint
        /// </summary>
        float Yaw { get; set; }

        /// <summary>
        /// Specifies if the fixpoint is in the process of being disposed. Used internally in Ralsafen
        /// </summary>
        bool Disposing { get; set; }

        /// <summary>
        /// Specifies if the fixpoint is dragable between locations
        /// </summary>
        bool Dragable { get; set; }

        /// <summary>
        /// Returns the transformation matrix of the fixpoint in object local coordinates
        /// </summary>
        Matrix4x4 LocalOrientation { get; set; }

        /// <summary>
        /// Returns the euler pitch rotation of the fixpoint in object local coordinates
        /// </summary>
        float LocalPitch { get; set; }

        /// <summary>
        /// Returns the position of the fixpoint in object local coordinates
        /// </summary>
        Vector3 LocalPosition { get; set; }

        /// <summary>
        /// Returns the euler roll rotation of the fixpoint in object local coordinates
        /// </summary>
        float LocalRoll { get; set; }

        /// <summary>
        /// Returns the euler yaw rotation of the fixpoint in object local coordinates
        /// </summary>
        float LocalYaw { get; set; }

        /// <summary>
        /// Specifies the name of the fixpoint
        /// </summary>
        string Name { get; set; }

        /// <summary>
        /// Returns the parent entity that owns the fixpoint
        /// </summary>
        IEntity Parent { get; }

        /// <summary>
        /// Returns the scale of the current fixpoint
        /// </summary>
        Vector3 Scale { get; }

        /// <summary>
        /// If true then the fixpoint is selectable in 3D
        /// </summary>
        bool Selectable { get; set; }

        /// <summary>
        /// Indicates if the fixpoint is selected with mouse in 3D
        /// </summary>
        bool Selected { get; set; }

        /// <summary>
        /// Contains a link to a user data object
        /// </summary>
        object UserData { get; set; }

        /// <summary>
        /// Normalizes the position, orientation and snap directions of this fixpoint
        /// </summary>
        void Normal();

        /// <summary>
        /// Activate select color of fixpoint
        /// </summary>
        void Select();

        /// <summary>
        /// Shifts the fixpoint by delta relative to its current Position rather than placing it at
        /// an absolute location. For example, a Position of (1, 0, 2) moved by (0.5, 0, 0) ends at
        /// (1.5, 0, 2). Setting Position directly is the way to give an absolute location.
        /// </summary>
        void Move(Vector3 delta);

        /// <summary>
        /// Overload of Select that takes the mark colour from the caller instead of the default
        /// select colour, so different selection states can be told apart in 3D.
        /// </summary>
        void Select(Color color);

        /// <summary>
        /// Detaches this fixpoint from what it is snapped to. The optional action defaults to null,
        /// so callers that need no follow-up can leave it out; when given, it is a callback for the
        /// implementation to run.
        /// </summary>
        void UnAttach(Action action = null);

        /// <summary>
        /// Counterpart of both Select overloads; clears the mark set by either of them.
        /// </summary>
        void Deselect();

        /// <summary>
        /// Separate from Select(Color), so a fixpoint can be shown in a colour through a call that
        /// is not one of the selection methods.
        /// </summary>
        void Highlight(Color color);

        /// <summary>
        /// If true then the user can measure from this fixpoint to another fixpoint by marking the selected fixpoint while user pressed the ALT button
        /// </summary>
        bool MeasureDistance { get; set; }
        
    }
}
