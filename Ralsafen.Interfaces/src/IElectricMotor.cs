using System.Collections.Generic;
using System.Windows.Input;

namespace Ralsafen.Interfaces
{
    /// <summary>
    /// Defines an electric motor
    /// </summary>
    public interface IElectricMotor : IMotor, IEntityNotification
    {
        /// <summary>
        /// Event triggered when the motor is about to start
        /// </summary>
        event System.EventHandler OnBeginStart;

        /// <summary>
        /// Event triggered when the motor is about to stop
        /// </summary>
        event System.EventHandler OnBeginStop;

        /// <summary>
        /// Event triggered when the motor is disposed
        /// </summary>
        event System.EventHandler OnDisposed;

        /// <summary>
        /// Event triggered when the motor is embedded or de-embedded
        /// </summary>
        event System.EventHandler<bool> OnEmbeddedChanged;

        /// <summary>
        /// Indicates the current rotation-direction of the electric motor
        /// </summary>
        int CurrentDirection { get; }

        /// <summary>
        /// Indicates whether to embed the motor in other systems
        /// </summary>
        bool Embedded { get; set; }

        /// <summary>
        /// Indicates whether the motor is enabled or not
        /// </summary>
        bool Enabled { get; set; }

        /// <summary>
        /// The list of entities that the motor has
        /// </summary>
        IList<IEntity> Entities { get; }

        /// <summary>
        /// Indicates whether there is an error with the motor or not
        /// </summary>
        bool Error { get; }

        /// <summary>
        /// The name of the motor
        /// </summary>
        new string Name { get; set; }

        /// <summary>
        /// Indicates whether the motor is on or not
        /// </summary>
        bool On { get; set; }

        /// <summary>
        /// Indicates whether the motor is selectable or not
        /// </summary>
        bool Selectable { get; set; }

        /// <summary>
        /// Indicates whether the motor is selected or not
        /// </summary>
        bool Selected { get; set; }

        /// <summary>
        /// Indicates whether the motor is using the ON-switch or not
        /// </summary>
        bool UsingONSwitch { get; }

        /// <summary>
        /// Copy method for electric motor
        /// </summary>
        IElectricMotor Copy();

        /// <summary>
        /// Method to be called when a key is pressed
        /// </summary>
        /// <param name="key">Passes the keyname that was pressed</param>
        void KeyDown(Key key);

        /// <summary>
        /// Step method for the electric motor
        /// </summary>
        /// <param name="deltatime">Float value of the timestep</param>
        void Step(float deltatime);

        /// <summary>
        /// Toggles the visibility of the motor
        /// </summary>
        void ToggleVisibility();

        /// <summary>
        /// Double-clicks the motor
        /// </summary>
        void DoubleClick();
    }
}
