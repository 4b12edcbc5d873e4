using System.Collections.Generic;

namespace Ralsafen.Interfaces
{
    /// <summary>
    /// Defines speed and directions in which a Movable can move.
    /// </summary>
    public interface IMotor
    {
        /// <summary>
        /// Raised as the motor state changes. Backward, Forward and SwitchDirection raise
        /// OnDirectionChanged, and Start and Stop raise OnStarted and OnStopped.
        /// </summary>
        event System.EventHandler OnDirectionChanged;
        event System.EventHandler OnEnableChanged;
        event System.EventHandler OnSpeedChanged;
        event System.EventHandler OnStarted;
        event System.EventHandler OnStopped;

        /// <summary>
        /// Direction arrows drawn for the motor, which are managed through Add and Remove.
        /// </summary>
        IReadOnlyList<IArrow> Arrows { get; }

        /// <summary>
        /// Gets the Current speed in meters/second.
        /// </summary>
        float CurrentSpeed { get; }

        /// <summary>
        /// Gets the Direction of movement forward/backward.
        /// </summary>
        MotorDirection Direction { get; }

        /// <summary>
        /// Gets or sets enabled flag.
        /// </summary>
        bool Enabled { get; set; }

        /// <summary>
        /// Gets a value indicating whether the motor has been internally operated on.
        /// </summary>
        bool Locked { get; }

        /// <summary>
        /// Gets or sets the name of the Motor.
        /// </summary>
        string Name { get; set; }

        /// <summary>
        /// True between Start and Stop. CurrentSpeed may differ from Speed, for example while the
        /// motor is stopped.
        /// </summary>
        bool Running { get; }

        /// <summary>
        /// Selection state in the UI.
        /// </summary>
        bool Selected { get; set; }

        /// <summary>
        /// Gets or sets the Speed in meters/second.
        /// </summary>
        float Speed { get; set; }

        /// <summary>
        /// Gets or sets visibility state.
        /// </summary>
        bool Visible { get; set; }

        /// <summary>
        /// Adds a arrow to the motor.
        /// </summary>
        /// <param name="arrow">The arrow to add.</param>
        void Add(IArrow arrow);

        /// <summary>
        /// Ensures the motor is moving in the backward direction. Movement flag only, no actual calculations are made.
        /// </summary>
        void Backward();

        /// <summary>
        /// Ensures the motor is moving in the forward direction. Movement flag only, no actual calculations are made.
        /// </summary>
        void Forward();

        /// <summary>
        ///  Removes a arrow from the motor.
        /// </summary>
        /// <param name="arrow">The arrow to remove.</param>
        void Remove(IArrow arrow);

        /// <summary>
        /// Reset and clear all
        /// </summary>
        void Reset();

        /// <summary>
        /// Starts the drive.
        /// </summary>
        void Start();

        /// <summary>
        /// Stops the drive.
        /// </summary>
        void Stop();

        /// <summary>
        /// Switches driveDirection between backward and forward.
        /// </summary>
        void SwitchDirection();
    }

    /// <summary>
    /// Forward is the default value, 0.
    /// </summary>
    public enum MotorDirection
    {
        Forward,
        Backward
    }

    /// <summary>
    /// Point about which a motor section rotates. None is the default value.
    /// </summary>
    public enum MotorRotationPoint
    {
        None,
        Start,
        Center,
        Vertical,
        End
    }
}
