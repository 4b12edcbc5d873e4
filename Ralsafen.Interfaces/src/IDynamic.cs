using Ralsafen.Rendering.Interfaces.Mesh;
using System;
using System.Numerics;

namespace Ralsafen.Interfaces
{
    /// <summary>
    /// Interface for an Dynamic part
    /// </summary>
    public interface IDynamic : IRigidPart, IDisposable, IMeshObject
    {
        /// <summary>
        /// Adds an force in the given vector
        /// </summary>
        /// <param name="force">The vector to add force towards</param>
        void AddForce(Vector3 force);

        /// <summary>
        /// Adds an force to the given Vector3 position
        /// </summary>
        /// <param name="force">The force vector</param>
        /// <param name="position">The position vector</param>
        void AddForceAtPosition(Vector3 force, Vector3 position);

        /// <summary>
        /// Adds a torque to the given Vector3
        /// </summary>
        /// <param name="torque">Torque Vector3</param>
        void AddTorque(Vector3 torque);

        /// <summary>
        /// The angular velocity of the rigidpart
        /// </summary>
        System.Numerics.Vector3 AngularVelocity { get; set; }

        /// <summary>
        /// Wakes the rigidpart up if it is sleeping
        /// </summary>
        void WakeUp();

        /// <summary>
        /// The method to unhighlight the rigidpart
        /// </summary>
        new void UnHighlight();

        /// <summary>
        /// Indicates whether the rigidpart is set as kinematic or not
        /// </summary>
        bool Kinematic { get; set; }

        /// <summary>
        /// Puts the rigidpart to sleep
        /// </summary>
        void Sleep();

        /// <summary>
        /// Logs the status of the given rigidpart
        /// </summary>
        void LogStatus();

        /// <summary>
        /// The attached method
        /// </summary>
        void Attached();

        /// <summary>
        /// Rotates the rigidpart
        /// </summary>
        /// <param name="yaw">The vertical axis</param>
        /// <param name="pitch">The horizontal axis</param>
        /// <param name="roll">The roll of the rigidpart</param>
        void Rotate(float yaw, float pitch, float roll);

        /// <summary>
        /// Overrides the collision setting of the rigidpart
        /// </summary>
        bool Collision { set; }

        /// <summary>
        /// Density of the rigidpart
        /// </summary>
        float Density { get; set; }

        /// <summary>
        /// Indicates the rigids of the rigidpart
        /// </summary>
        Rigids Rigid { get; set; }

        /// <summary>
        /// Indicates whether the rigidpart i sleeping or not
        /// </summary>
        bool Sleeping { get; }

        /// <summary>
        /// Weight of the rigidpart
        /// </summary>
        float Weight { get; set; }

        /// <summary>
        /// Sets the linear damping of the rigidpart
        /// </summary>
        float LinearDamping { set; }

        /// <summary>
        /// Sets the threshold of the rigidpart
        /// </summary>
        float SleepThreshold { set; }

        /// <summary>
        /// The linear velocity of the rigidpart
        /// </summary>
        Vector3 LinearVelocity { get; set; }

        /// <summary>
        /// Overrides the orientation of the rigidpart
        /// </summary>
        System.Numerics.Matrix4x4 SetOrientation { get; set; }

        /// <summary>
        /// Overrides the position of the rigidpart
        /// </summary>
        Vector3 SetPosition { get; set; }

        /// <summary>
        /// Scale of the rigidpart
        /// </summary>
        Vector3 Scale { get; }

        /// <summary>
        /// Length, Height, Width and Scale are all read-only, so size cannot be changed through
        /// this interface.
        /// </summary>
        float Length { get; }

        float Height { get; }

        float Width { get; }

        /// <summary>
        /// The load of the rigidpart
        /// </summary>
        ILoad Load { get; }

        /// <summary>
        /// The shape is passed as object, so the caller must pass the concrete shape type the
        /// implementation expects.
        /// </summary>
        void InvokeDeAttachShape(object shape);

        void InvokeShapeDeAttached(object shape);

        /// <summary>
        /// Given in the local frame and readable, unlike the write-only LinearDamping,
        /// SleepThreshold and Collision.
        /// </summary>
        Vector3 CenterOfMassOffsetLocalPosition { get; set; }

        void UpdateRoutePositionAndOrientation();

        /// <summary>
        /// Takes position and orientation together; SetPosition and SetOrientation set them one at
        /// a time.
        /// </summary>
        void Transform(Vector3 position, System.Numerics.Matrix4x4 orientation);
    }
}
