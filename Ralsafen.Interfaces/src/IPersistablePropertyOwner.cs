using System.ComponentModel;

namespace Ralsafen.Interfaces
{
    /// <summary>
    /// An interface indicating the object can serialize and persist user defined properties. Events are used to check if the property is user defined or not.
    /// The reciever should determine whether the event should result in responses (serializing and applying user properties to objects).
    /// </summary>
    public interface IPersistablePropertyOwner
    {
        /// <summary>
        /// Event fired when a property has changed.
        /// </summary>
        event PropertyChangedEventHandler OnPropertyChanged;
    }
}
