using System.Drawing.Drawing2D;
using System.Numerics;
using Ralsafen.Rendering.Interfaces.Mesh;
using Ralsafen.Interfaces.Properties;

namespace Ralsafen.Interfaces
{
    /// <summary>
    /// Defines the Conveyor base functionality. This includes the rollerbed and belt conveyor. 
    /// </summary>
    public interface IConveyor : IAssembly
    {
        /// <summary>
        /// This connection has a getter and setter, but BackRunSensorOn, Reverse, ReverseSensorOn,
        /// LanesOn, TrayLengthAhead and TrayLengthBehind are set-only, so callers must keep their
        /// own copy of those values.
        /// </summary>
        IConnection BackRunSensorConnection { get; set; }

        /// <summary>
        /// Sets whether the back run (reverse) sensor is on
        /// </summary>
        bool BackRunSensorOn { set; }

        /// <summary>
        /// Indicates whether a broken connection is valid or not
        /// </summary>
        bool BrokenConnectionIgnore { get; set; }

        /// <summary>
        /// The assembly to follow upon a broken connection
        /// </summary>
        IConveyor BrokenConnection { get; set; }

        /// <summary>
        /// The broken attachment assembly (display only)
        /// </summary>
        IConveyor BrokenAttachmentAssembly { get; }

        /// <summary>
        /// Sets the Photocell For Conveyor
        /// </summary>
        PhotoCell PhotoCell { set; get; }

        /// <summary>
        /// Indicates the length of the tray in meters
        /// </summary>
        float TrayLength { get; set; }

        /// <summary>
        /// Indicates the number of successor trays to display on screen
        /// </summary>
        uint TrayLengthAhead { set; }

        /// <summary>
        /// Indicates the number of predecessor trays to display on screen
        /// </summary>
        uint TrayLengthBehind { set; }

        /// <summary>
        /// Indicates the width of the tray in meters
        /// </summary>
        float TrayWidth { get; set; }

        /// <summary>
        /// Indicates number of lanes in a belt model
        /// </summary>
        uint Lanes { get; set; }

        /// <summary>
        /// Sets the Conveyor Lanes ON
        /// </summary>
        bool LanesOn { set; }

        /// <summary>
        /// Sets whether the conveyor should drive or not
        /// </summary>
        bool Driving { set; get; }

        /// <summary>
        /// Indicates whether the conveyor is highlighted or not
        /// </summary>
        bool Mark { get; set; }

        /// <summary>
        /// The title of the belt
        /// </summary>
        string Title { get; set; }

        /// <summary>
        /// Reference to any monitor sensor element
        /// </summary>
        IElectricMotor Monitor { get; set; }

        /// <summary>
        /// The connection towards the monitored
        /// </summary>
        IConnection MonitorCommonConnection { get; set; }

        /// <summary>
        /// Sets whether the conveyor should drive in reverse or not
        /// </summary>
        bool Reverse { set; }

        /// <summary>
        /// The connection for the sensor to read the status of the reverse feature
        /// </summary>
        IConnection ReverseSensorConnection { get; set; }

        /// <summary>
        /// Sets whether the sensor feedback is for reverse
        /// </summary>
        bool ReverseSensorOn { set; }

        /// <summary>
        /// Indicates the speed of the passing trays 
        /// (Change can take up to one sample time to take effect in physics engine)
        /// </summary>
        float Speed { get; set; }

        /// <summary>
        /// Step method for the conveyor
        /// </summary>
        /// <param name="deltatime">Delta time</param>
        void Step(float deltatime);

        /// <summary>
        /// ClearTrays and GenerateTrays take no arguments, so tray sizes and lane count can only be
        /// given through the properties above.
        /// </summary>
        void ClearTrays();

        /// <summary>
        /// The range for photocell detection, this value will be used in the estimation of cells outside
        /// the length of the photocell assembly 
        /// </summary>
        float PhotocellJump { get; set; }
        /// <summary>
        /// Only a getter, so the tray settings object cannot be replaced through this interface.
        /// </summary>
        BasicTrayProperties BasicTray { get; }

        void GenerateTrays();
    }
}
