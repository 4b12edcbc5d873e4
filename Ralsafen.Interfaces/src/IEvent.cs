namespace Ralsafen.Interfaces
{
    /// <summary>
    /// Defines a sequence event
    /// </summary>
    public interface IEvent
    {
        /// <summary>
        /// Returns the BOM assembly used in this event
        /// </summary>
        IAssembly Assembly { get; }

        /// <summary>
        /// Specifies the action string of the event
        /// </summary>
        string Action { get; set; }

        /// <summary>
        /// If true then its position can be moved one step down in the sequence
        /// </summary>
        bool CanMoveDown { get; }
        
        /// <summary>
        /// If true then its position can be moved one step up in the sequence
        /// </summary>
        bool CanMoveUp { get; }

        /// <summary>
        /// Specifies the entire description this event
        /// <br>E.g. "Move 60 seconds DU_1.Metering.Running.SetTrue"</br>
        /// </summary>
        string Description { get; set; }

        /// <summary>
        /// If true then the event will be active in the simulation
        /// </summary>
        bool Enabled { get; set; }

        /// <summary>
        /// Specifies the time at which not yet executed flying sequences should have been executed
        /// </summary>
        float FlyTime { get; set; }

        /// <summary>
        /// Specifies the method containing in the binded object instance
        /// <br>E.g. "SetTrue" in source "DU_1.Metering.Running" returns true if the DU_1 assembly, Metering module contains the SetTrue method</br>
        /// </summary>
        string Method { get; set; }

        /// <summary>
        /// Specifies the source of the object and its methods
        /// <br>E.g. "DU_1.Metering.Loaded" would bind the object instance Loaded in the Metering module of the DU_1 assembly</br>
        /// </summary>
        string Source { get; set; }

        /// <summary>
        /// Specifies the seconds
        /// <br>E.g. 565s can be represented by "0:09:25" and then will return 565</br>
        /// </summary>
        float Seconds { get; }

        /// <summary>
        /// Specifiesthe seed number of the event
        /// <br>Seed number specifies the order in the list when listed</br>
        /// </summary>
        int Seed { get; set; }

        /// <summary>
        /// Specifies the time at which the event should start
        /// <br>E.g. 5h34m01s is represented by 5:34:01 in timeformat</br>
        /// </summary>
        string Time { get; set; }
        
        /// <summary>
        /// Moves the position of this event one step down in the sequence
        /// </summary>
        void MoveDown();

        /// <summary>
        /// Moves the position of this event one step up in the sequence
        /// </summary>
        void MoveUp();
    }
}
