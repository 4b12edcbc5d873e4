using System;

namespace Ralsafen.Interfaces
{
    /// <summary>
    /// Timer that counts down in simulation time. Timeout is a float, while TimeRemaining is a
    /// double.
    /// </summary>
    public interface ITimer
    {
        /// <summary>
        /// Gets or sets whether to reset the timer when the timeout has been reached.
        /// </summary>
        bool AutoReset { get; set; }

        /// <summary>
        /// Gets whether the timer is running or stopped.
        /// </summary>
        bool Running { get; }

        /// <summary>
        /// Gets or sets the timer timeout value in seconds.
        /// </summary>
        float Timeout { get; set; }

        /// <summary>
        /// Gets the time remaining in seconds.
        /// </summary>
        double TimeRemaining { get; }

        /// <summary>
        /// Starts the timer.
        /// </summary>
        void Start();

        /// <summary>
        /// Stops the timer.
        /// </summary>
        void Stop();

        /// <summary>
        /// Reset the timer.
        /// </summary>
        void Reset();

        /// <summary>
        /// Initiates dispose of the timer.
        /// </summary>
        /// <returns>True if the dispose was initiated.</returns>
        bool Dispose();

        /// <summary>
        /// Raised when the timer has been disposed, which can happen after Dispose() returns true.
        /// </summary>
        event EventHandler Disposed;
    }
}
