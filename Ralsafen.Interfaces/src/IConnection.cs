using System.Windows.Media;
using Ralsafen.Interfaces.Communication;

namespace Ralsafen.Interfaces
{
    /// <summary>
    /// Defines a communication connection
    /// </summary>
    public interface IConnection
    {
        /// <summary>
        /// Indicates whether to establish the connection automatically on startup
        /// </summary>
        bool AutoConnect { get; set; }

        /// <summary>
        /// Indicates whether the connection is disposed or not
        /// </summary>
        bool Disposed { get; }

        /// <summary>
        /// The Id of the connection
        /// </summary>
        int Id { get; }

        /// <summary>
        /// Indicates the number of digits of the connection
        /// </summary>
        int NumberOfDigits { get; }

        /// <summary>
        /// The image of the connection
        /// </summary>
        ImageSource Image { get; }

        /// <summary>
        /// The name of the connection
        /// </summary>
        string Name { get; set; }

        /// <summary>
        /// Indicates whether there has been an notification
        /// </summary>
        bool Notification { get; }

        /// <summary>
        /// Indicates whether the connection is replayable or not
        /// </summary>
        bool Replayable { get; set; }

        /// <summary>
        /// State comes from the Communication enum, which has its own Disposing and Disposed
        /// members next to the separate Disposed flag here. The interface is not IDisposable, so a
        /// using block cannot close it; teardown goes through Dispose(bool), and a false result
        /// means the connection was not closed and disposed.
        /// </summary>
        State State { get; }

        /// <summary>
        /// Indicates whether there is an warning or not
        /// </summary>
        bool Warning { get; }

        /// <summary>
        /// Disconnects the given connection
        /// </summary>
        void Disconnect();

        /// <summary>
        /// Disconnects and disposes the connection, optionally forcing it
        /// </summary>
        /// <param name="force">Force dispose and lose data</param>        
        /// <returns>Returns true if the connection was successfully closed and disposed, otherwise false</returns>
        bool Dispose(bool force);

        /// <summary>
        /// Reestablishes the connection
        /// </summary>
        void EstablishConnection();

        /// <summary>
        /// Reset the connection to default
        /// </summary>
        void Reset();

        /// <summary>
        /// Sends the given data to the connection
        /// </summary>
        /// <param name="data">The data array to send</param>
        void Send(byte[] data);

        /// <summary>
        /// Time step for the connection
        /// </summary>
        /// <param name="timestep">The timestep as float</param>
        void Step(float timestep);
    }
}
