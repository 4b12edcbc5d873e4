using System.Numerics;

namespace Ralsafen.Interfaces
{
    /// <summary>
    /// Defines methods that a physics engine must implement in order to function within Ralsafen.
    /// </summary>
    public interface IPhysicsEngine : IEngine
    {
        #region Methods
        /// <summary>
        /// Add a dynamic object to the scene.
        /// </summary>
        /// <param name="part">The dynamic to add.</param>
        void Add(IDynamic part);

        /// <summary>
        /// Add a static object to the scene.
        /// </summary>
        /// <param name="part">The static to add.</param>
        void Add(IStatic part);

        /// <summary>
        /// Add a sensor object to the scene.
        /// </summary>
        /// <param name="part">The sensor to add.</param>
        void Add(ISensor part);

        /// <summary>
        /// Add force to the dynamic object.
        /// </summary>
        /// <param name="part">The object to modify.</param>
        /// <param name="force">The force to add.</param>
        void AddForce(IDynamic part, Vector3 force);

        /// <summary>
        /// Add force at a position to the dynamic object
        /// </summary>
        /// <param name="part">The object to modify.</param>
        /// <param name="force">The force to add.</param>
        /// <param name="position">The position where the force should be added</param>
        void AddForceAtPosition(IDynamic part, Vector3 force, Vector3 position);

        /// <summary>
        /// Add torque to the dynamic object.
        /// </summary>
        /// <param name="part">The object to modify.</param>
        /// <param name="torque">The torque to add.</param>
        /// <remarks>
        /// Torque is the rotational version of force, you use force to accelerate linearly so you should use torque for rotations around your vehicle.
        /// </remarks>
        void AddTorque(IDynamic part, Vector3 torque);

        /// <summary>
        /// Group objects together.
        /// </summary>
        /// <param name="part">The parent object.</param>
        /// <param name="child">The child object to add to the parent object.</param>
        /// <param name="position">The position of the display group.</param>
        /// <param name="orientation">The orientation of the display group.</param>
        void Group(IDynamic part, IDynamic child, Vector3 position, Matrix4x4 orientation);

        /// <summary>
        /// UnGroup objects.
        /// </summary>
        /// <param name="part">The parent object.</param>
        /// <param name="child">The child object to remove from the parent object.</param>
        /// <param name="position">The position:/The position of the display group</param>
        /// <param name="orientation">The orientation.</param>
        void UnGroup(IDynamic part, IDynamic child, Vector3 position, Matrix4x4 orientation);

        /// <summary>
        /// Disable a static object.
        /// </summary>
        /// <param name="part">The part to disable.</param>
        void Disable(IStatic part);

        /// <summary>
        /// Enable a static object.
        /// </summary>
        /// <param name="part">The part to enable.</param>
        void Enable(IStatic part);

        /// <summary>
        /// Gets the physical engine actor object.
        /// </summary>
        /// <param name="part">The part to get the actor from.</param>
        /// <returns>The physical engine actor.</returns>
        object GetActor(IRigidPart part);

        /// <summary>
        /// Gets the angular velocity in radiants per second of a dynamic part.
        /// </summary>
        /// <param name="part">The part to get the angular velocity from.</param>
        /// <returns>The angular velocity in radiants per second.</returns>
        Vector3 GetAngularVelocity(IDynamic part);

        /// <summary>
        /// Gets the collision setting of a static part.
        /// </summary>
        /// <param name="part">The part to get the collision setting from.</param>
        /// <returns>The collision setting.</returns>
        Collisions GetCollision(IStatic part);

        /// <summary>
        /// Gets the linear velocity of a dynamic load.
        /// </summary>
        /// <param name="part">The part to get the linear velocity from.</param>
        /// <returns>The linear velocity in meters per second.</returns>
        Vector3 GetLinearVelocity(IDynamic part);

        /// <summary>
        /// Gets the transformation of a dynamic part.
        /// </summary>
        /// <param name="part">The part to get the transformation from.</param>
        /// <param name="position">The position of the part in meters.</param>
        /// <param name="orientation">The orientation of the part.</param>
        void GetTransformation(IDynamic part, out Vector3 position, out Matrix4x4 orientation);

        /// <summary>
        /// Logs status of the part.
        /// </summary>
        /// <param name="part">The part to log.</param>
        void LogStatus(IDynamic part);

        /// <summary>
        /// Removes a rigid part from the physical engine.
        /// </summary>
        /// <param name="part">The part to remove.</param>
        void Remove(IRigidPart part);

        /// <summary>
        /// Disables the collision of a dynamic part.
        /// </summary>
        /// <param name="part">the part to disable collison on.</param>
        void UnAttached(IDynamic part);

        /// <summary>
        /// Enables the collision of a dynamic part.
        /// </summary>
        /// <param name="part">The part to enable collision on.</param>
        void Attached(IDynamic part);

        /// <summary>
        /// Sets the angular damping of a dynamic part.
        /// The angular damping influences how fast the angular velocity decrees over the time.
        /// Values above zero means that the angular velocity decrees faster ofter every simulation loop.
        /// </summary>
        /// <param name="part">The part to modify.</param>
        /// <param name="damping">The angular damping to set.</param>
        void SetAngularDamping(IDynamic part, float damping);

        /// <summary>
        /// Sets the angular velocity of a dynamic part.
        /// </summary>
        /// <param name="part">The part to modify.</param>
        /// <param name="velocity">The angular velocity to set in radiants per second.</param>
        /// <remarks>
        /// The simulation will automatically try to adjust this value to meet other criteria in the simulation.
        /// Use damping to controll the rate in which the angular velocity deacreses.
        /// </remarks>
        void SetAngularVelocity(IDynamic part, Vector3 velocity);

        /// <summary>
        /// Sets the angular velocity of a dynamic part.
        /// </summary>
        /// <param name="part">The part to modify.</param>
        /// <param name="velocity">The angular velocity to set in radiants per second.</param>
        /// <remarks>
        /// The simulation will automatically try to adjust this value to meet other criteria in the simulation.
        /// Use damping to controll the rate in which the angular velocity deacreses.
        /// </remarks>
        void SetAngularVelocity(IElectricMotorPart part, Vector3 velocity);

        /// <summary>
        /// Sets the center of mass offset of the part.
        /// This is used to simulate a shifted center of mass other than the geometric center of the part.
        /// </summary>
        /// <param name="part">The part to set the center of mass offset for.</param>
        /// <param name="position">The offset position.</param>
        void SetCenterOfMassOffsetLocalPosition(IDynamic part, Vector3 position);

        /// <summary>
        /// Enables or disables collision for a dynamic part.
        /// </summary>
        /// <param name="part">The part to enable or disable collision for.</param>
        /// <param name="collision">True if collision should be enabled, false if collision should be disabled.</param>
        void SetCollision(IDynamic part, bool collision);

        /// <summary>
        /// Sets the collision setting for a static part.
        /// </summary>
        /// <param name="part">The part to set the collision setting for.</param>
        /// <param name="collision">The collision setting to apply.</param>
        void SetCollision(IStatic part, Collisions collision);

        /// <summary>
        /// Sets the density of a dynamic part.
        /// </summary>
        /// <param name="part">The part to set the density for.</param>
        /// <param name="density">The density to set, the rotational inertia and mass of the part will be recalculated based on the density value.</param>
        void SetDensity(IDynamic part, float density);

        /// <summary>
        /// Sets the direction of the electric motor.
        /// If one of the values is negative, the motor will spin in the opposite direction.
        /// Examples: (-1,1,1), (-1,-1,1), (1,0,0).
        /// </summary>
        /// <param name="part">The part to adjust the direction for.</param>
        /// <param name="direction">Values that indicate the motor rotation.</param>
        void SetDirection(IElectricMotorPart part, Vector3 direction);

        /// <summary>
        /// Sets the direction of the load (resets the rotation).
        /// If one of the values is negative, the spinning direction of the load will be changed.
        /// Examples: (-1,1,1), (-1,-1,1), (1,0,0).
        /// </summary>
        /// <param name="part">The part to adjust the direction for.</param>
        /// <param name="direction">Values that indicate the load rotation.</param>
        void SetDirection(IDynamic part, Vector3 direction);

        /// <summary>
        /// Sets if the load's angular velocity is equal pn the X, Y and Z axis.
        /// </summary>
        /// <param name="part">The part to enable or disable the function for</param>
        /// <param name="value">True if load in current moment is to move around equally on all three axis. The engine will find the rotation speed that is best for this load</param>
        void SetEqualAngularVelocity(IElectricMotorPart part, bool value);

        /// <summary>
        /// Sets the friction of a static part.
        /// </summary>
        /// <param name="part">The part to set friction for.</param>
        /// <param name="friction">An IFriction object containing static and dynamic friction coefficients and information about the surface.</param>
        void SetFriction(IStatic part, IFriction friction);

        /// <summary>
        /// Sets whether a dynamic part is kinematic.
        /// </summary>
        /// <param name="part">The part to modify.</param>
        /// <param name="kinematic">True if the part should be kinematic.</param>
        void SetKinematic(IDynamic part, bool kinematic);

        /// <summary>
        /// Sets the transformation matrix for a kinematic actor (static or dynamic part)
        /// The physical engine will move the actor through space with the specified speed until the actor reaches the destination
        /// At this point the actor were be held at the destination until a new destination is set.
        /// </summary>
        /// <param name="part">The part to set destination for.</param>
        /// <param name="transformation">The new transformation of the static part..</param>
        void SetKinematicTarget(IStatic part, Matrix4x4 transformation);

        /// <summary>
        /// Sets the linear damping of a dynamic part.
        /// The linear damping influences how fast the linear velocity decrees over the time.
        /// Values above zero means that the linear velocity decrees faster ofter every simulation loop.
        /// </summary>
        /// <param name="part">The part to modify.</param>
        /// <param name="damping">The linear damping to set.</param>
        void SetLinearDamping(IDynamic part, float damping);

        /// <summary>
        /// Sets the linear velocity of a dynamic part.
        /// </summary>
        /// <param name="part">The part to modify.</param>
        /// <param name="velocity">The angular velocity to set in meters per second.</param>
        /// <remarks>
        /// The simulation will automatically try to adjust this value to meet other criteria in the simulation.
        /// Use damping to controll the rate in which the linear velocity deacreses.
        /// </remarks>
        void SetLinearVelocity(IDynamic part, Vector3 velocity);

        /// <summary>
        /// Sets the motor of the electric motor.
        /// </summary>
        /// <param name="part">The part to set the motor for.</param>
        /// <param name="motor">The new motor.</param>
        void SetMotor(IElectricMotorPart part, IElectricMotor motor);

        /// <summary>
        /// Sets the position of the sensor. The sensor use the method when a line/model/section have moved. This ensures that the sensor local position have changed.
        /// </summary>
        /// <param name="part">The part to set the position for.</param>
        /// <param name="transformation">The transformation.</param>
        void SetPosition(ISensor part, Matrix4x4 transformation);

        /// <summary>
        /// Adjust the down / up direction of the motor.
        /// </summary>
        /// <param name="part">The part to adjust the direction for.</param>
        /// <param name="radius">The radius of the curve path.</param>
        /// <param name="heightdifference">The motor height</param>
        void SetVerticalDirection(IElectricMotorCurveArea part, float radius, float heightdifference);

        /// <summary>
        /// Sets the sleep threshold of a dynamic part.
        /// The threshold tells when a dynamic part should go to sleep based on linear an angular velocity.
        /// If the sum of the linear and angular velocity is above the threshold, the part will stop sleeping.
        /// If the sum of the linear and angular velocity is below the threshold, the part will start sleeping.
        /// </summary>
        /// <param name="part">The part to modify.</param>
        /// <param name="threshold">The sleep threshold to set.</param>
        void SetSleepThreshold(IDynamic part, float threshold);

        /// <summary>
        /// Sets the speed factor. The speed factor is multiplied with the angular velocity.
        /// </summary>
        /// <param name="part">The part to set the speed factor for.</param>
        /// <param name="value">The value to set.</param>
        void SetSpeedFactor(IElectricMotorPart part, float value);

        /// <summary>
        /// Sets the transformation for a dynamic part.
        /// This should only be used when the load the dynamic is a part of is attached or when the load position is reset.
        /// </summary>
        /// <param name="part">The part to modify.</param>
        /// <param name="position">The new position of the part in meters.</param>
        /// <param name="orientation">The new orientation of the part.</param>
        void SetTransformation(IDynamic part, Vector3 position, Matrix4x4 orientation);

        /// <summary>
        /// Puts a dynamic part to sleep.
        /// </summary>
        /// <param name="part">The part to put to sleep.</param>
        /// <remarks>
        /// The simulation will put a part to sleep if the sum of linear and angular velocity drops below a specific threshold for a period of time.
        /// The threshold and the time range can be modified, see SetSleepThreshold() for more information.
        /// </remarks>
        void Sleep(IDynamic part);

        /// <summary>
        /// Wakes up a dynamic part if it is sleeping.
        /// </summary>
        /// <param name="part">The part to wake up.</param>
        /// <remarks>
        /// Use this method to ensure behaviors like collision, out of bounds detection, position update happen as fast as possible after this method had been called.
        /// </remarks>
        void WakeUp(IDynamic part);
        #endregion
    }
}
