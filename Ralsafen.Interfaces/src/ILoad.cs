using System;
using System.Collections.Generic;
using System.Numerics;
using System.Windows.Input;
using System.Windows.Media;

namespace Ralsafen.Interfaces
{
    /// <summary>
    /// Contract for a simulated load moving on routes. A load carries its physical part, its size,
    /// its orientation as both a matrix and yaw/pitch/roll angles, its state flags (attached,
    /// grouped, sleeping, stopped, waiting) and the user flags for deletion, selection and
    /// statistics. Disposed is read-only and is set through Dispose, while StartDisposing marks a
    /// dispose that has begun but not yet completed.
    /// </summary>
    public interface ILoad : IDisposable, ILabel
    {
        /// <summary>
        /// Returns the load color.
        /// </summary>
        Color Color { get; set; }

        /// <summary>
        /// Gets or sets whether the load is deletable.
        /// </summary>
        bool Deletable { get; set; }

        /// <summary>
        /// Gets or sets the load density in Kg/m3.
        /// </summary>
        float Density { get; set; }

        /// <summary>
        /// Returns the load detail.
        /// </summary>
        string Detail { get; set; }

        /// <summary>
        /// Returns true when the load is disposed.
        /// </summary>
        bool Disposed { get; }

        /// <summary>
        /// Gets and sets the distance the point being measured has moved.
        /// </summary>
        float Distance { get; set; }

        /// <summary>
        /// Gets the offset transfromed to the load orientation.
        /// </summary>
        System.Numerics.Vector3 RouteOffsetTransformed { get; }

        /// <summary>
        /// Gets or sets whether the load is a mode in/out.
        /// </summary>
        bool Embedded { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the load is enabled.
        /// When the load is disabled the load can be moved around in the model, but it will not drive on any routes.
        /// </summary>
        bool Enabled { get; set; }

        /// <summary>
        /// Gets the load offset.
        /// </summary>
        System.Numerics.Vector3 RouteOffset { get; }

        /// <summary>
        /// Gets the entity id.
        /// </summary>
        uint EntityId { get; }

        /// <summary>
        /// Gets the load height in meters.
        /// </summary>
        float Height { get; }

        /// <summary>
        /// Returns the load identification number.
        /// </summary>
        string Identification { get; set; }

        /// <summary>
        /// Returns true when the load is attached.
        /// </summary>
        bool IsAttached { get; }

        /// <summary>
        /// Returns true when the load is grouped.
        /// </summary>
        bool IsGrouped { get; }

        /// <summary>
        /// Returns the load length in meters.
        /// </summary>
        float Length { get; }

        /// <summary>
        /// Gets or sets the local orientation.
        /// </summary>
        Matrix4x4 LocalOrientation { get; set; }

        /// <summary>
        /// Gets or sets the local position.
        /// </summary>
        Vector3 LocalPosition { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the load is movable during simulation.
        /// </summary>
        bool Movable { get; set; }

        /// <summary>
        /// Gets or sets the orientation.
        /// </summary>
        Matrix4x4 Orientation { get; set; }

        /// <summary>
        /// Gets the path.
        /// </summary>
        List<string> Path { get; set; }

        /// <summary>
        /// Gets or sets the pitch in degrees.
        /// Positive values rotate up and negative values rotate down.
        /// </summary>
        float Pitch { get; set; }

        /// <summary>
        /// Returns the point position in meters.
        /// </summary>
        Vector3 Position { get; set; }

        /// <summary>
        /// Gets or set wwhether the load is to be included in statistic counts.
        /// </summary>
        bool Report { get; set; }

        /// <summary>
        /// Gets or sets the roll in degrees.
        /// Positive values rotate clockwise and negative values rotate counter clockwise.
        /// </summary>
        float Roll { get; set; }

        /// <summary>
        /// Gets or sets whether the load can be selected.
        /// </summary>
        bool Selectable { get; set; }

        /// <summary>
        /// Gets whether the load is Selected.
        /// </summary>
        bool Selected { get; }

        /// <summary>
        /// Gets the selected group load.
        /// </summary>
        ILoad SelectedGroupLoad { get; }

        /// <summary>
        /// Returns true when the load is sleeping.
        /// </summary>
        bool Sleeping { get; }

        /// <summary>
        /// Gets or sets the start disposing.
        /// </summary>
        bool StartDisposing { get; set; }

        /// <summary>
        /// Returns true when the load is stopped.
        /// </summary>
        bool Stopped { get; }

        /// <summary>
        /// Returns true when the load is routed.
        /// </summary>
        bool Routed { get; }

        /// <summary>
        /// Gets or sets User defined data.
        /// </summary>
        object UserData { get; set; }

        /// <summary>
        /// Gets or sets the user deletable.
        /// </summary>
        bool UserDeletable { get; set; }

        /// <summary>
        /// Gets or sets the visibility of the load.
        /// </summary>
        bool Visible { get; set; }

        /// <summary>
        /// Returns true when the load is waiting.
        /// </summary>
        bool Waiting { get; }

        /// <summary>
        /// Gets or sets the load weight in kilogram.
        /// </summary>
        float Weight { get; set; }

        /// <summary>
        /// Returns the load width in meters.
        /// </summary>
        float Width { get; }

        /// <summary>
        /// Gets or sets the yaw in degrees.
        /// Positive values rotate right and negative values rotate left.
        /// </summary>
        float Yaw { get; set; }

        /// <summary>
        /// Length the load takes up along the route it drives on, in meters. This can differ from
        /// Length because the load orientation and RouteOffset are taken into account.
        /// </summary>
        float OccupyingDistanceOnRoute { get; }

        /// <summary>
        /// Get and set waiting time.
        /// </summary>
        float WaitingTime { get; set; }

        /// <summary>
        /// Dynamic rigid part that represents this load in the physics engine. IPhysicsEngine calls
        /// such as Add, SetTransformation and Sleep take this part.
        /// </summary>
        IDynamic Part { get; }



        /// <summary>
        /// Deselect the load.
        /// </summary>
        void Deselect();

        /// <summary>
        /// Dispose the load.
        /// </summary>
        /// <param name="user">True when the dispose is initiated by the user.</param>
        void Dispose(bool user);

        /// <summary>
        /// Add the load to log and deserialization index. Used on Offline model.
        /// </summary>
        void InvokeAdded();

        /// <summary>
        /// Dispose completed. Any loadtype objects being disposed and not the first part, needs to enable the first part here.
        /// </summary>
        void DisposeCompleted();

        /// <summary>
        /// Invoke on double click.
        /// </summary>
        void DoubleClick();

        /// <summary>
        /// Invoke load on selecting.
        /// </summary>
        void InvokeOnSelecting();

        /// <summary>
        /// Invoke on key down.
        /// </summary>
        /// <param name="e">KeyEventArgs</param>
        void KeyDown(KeyEventArgs e);

        /// <summary>
        /// Invoke on key up.
        /// </summary>
        /// <param name="e">KeyEventArgs</param>
        void KeyUp(KeyEventArgs e);

        /// <summary>
        /// Move the load to a named object.
        /// </summary>
        /// <param name="destination">Named object.</param>
        /// <returns>True if load successfully moved.</returns>
        bool MoveTo(string destination);

        /// <summary>
        /// Release the load.
        /// </summary>
        /// <remarks>
        /// This method will refresh the statistics.
        /// </remarks>
        void Release();

        /// <summary>
        /// Release the load with a delay.
        /// </summary>
        /// <param name="delay">The delay in seconds.</param>
        /// <remarks>
        /// This method will refresh the statistics.
        /// </remarks>
        void Release(float delay);

        /// <summary>
        /// Select the load.
        /// </summary>
        void Select();

        /// <summary>
        /// Sleep the load.
        /// </summary>
        void Sleep();

        /// <summary>
        /// Stop the load.
        /// </summary>
        void Stop();

        /// <summary>
        /// Remove the load from a group.
        /// </summary>
        void UnGroup();

        /// <summary>
        /// Wake up the load.
        /// </summary>
        void WakeUp();
    }
}
