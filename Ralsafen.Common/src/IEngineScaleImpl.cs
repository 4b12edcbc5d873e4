using System;
using System.Diagnostics;

namespace Ralsafen.Common
{
    /// <summary>
    /// Implements the clock and time step.
    /// </summary>
    public interface IEngineScaleImpl
    {
        #region Public event handlers

        /// <summary>
        /// Occurs when <see cref="IEngine.Start"/> method is called.
        /// Simulation is about to start.
        /// </summary>
        event EventHandler OnStarting;

        /// <summary>
        /// Occurs after <see cref="IEngine.Start"/> method is called.
        /// Simulation is already running.
        /// </summary>
        event EventHandler OnPlaying;

        /// <summary>
        /// Occurs when <see cref="IEngine.Paused(bool)"/> method is called.
        /// Simulation is paused now.
        /// </summary>
        event EventHandler OnPaused;

        /// <summary>
        /// Occurs when <see cref="LockTimeScaling"/> flag changed.
        /// </summary>
        event EventHandler<bool> OnLockTimeScalingChanged;

        /// <summary>
        /// Occurs when time scale changed.
        /// </summary>
        event EventHandler<float> OnScaleChanged;

        /// <summary>
        /// Occurs when <see cref="ContinuouslyRunning"/> flag changed.
        /// </summary>
        event EventHandler<bool> OnContinuouslyRunningChanged;

        /// <summary>
        /// Occurs when <see cref="SingleStep"/> flag changed.
        /// </summary>
        event EventHandler<bool> OnSingleStepChanged;
        #endregion

        #region Public properties

        /// <summary>
        /// Gets or sets a value indicating whether [continuously running].
        /// </summary>
        /// <value><c>true</c> if [continuously running]; otherwise, <c>false</c>.</value>
        bool ContinuouslyRunning { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is running just 1 step.
        /// </summary>
        /// <value><c>true</c> if this instance is running just 1 step; otherwise, <c>false</c>.</value>
        bool SingleStep { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this instance lock scaling in time.
        /// </summary>
        /// <value><c>true</c> if this instance lock scaling in time; otherwise, <c>false</c>.</value>
        bool LockTimeScaling { get; set; }

        /// <summary>
        /// Gets a value indicating whether this instance is paused.
        /// </summary>
        /// <value><c>true</c> if this instance is paused; otherwise, <c>false</c>.</value>
        bool Paused { get; }

        /// <summary>
        /// Gets or sets the current time scaling.
        /// </summary>
        /// <value>The scaling.</value>
        float TimeScale { get; set; }

        /// <summary>
        /// Gets or sets the last elapsed time.
        /// </summary>
        /// <value>The last elapsed time.</value>
        double LastElapsedTime { get; set; }

        /// <summary>
        /// Gets or sets the last elapsed time total.
        /// </summary>
        /// <value>The last elapsed time total.</value>
        double LastElapsedTimeTotal { get; set; }

        /// <summary>
        /// Gets the last render time step.
        /// </summary>
        /// <value>The last render time step.</value>
        double LastRenderTimeStep { get; }

        /// <summary>
        /// Gets or sets the last elapsed time high resolution timer thread.
        /// </summary>
        /// <value>The last elapsed time high resolution timer thread.</value>
        double LastElapsedTimeHighResolutionTimerThread { get; set; }

        /// <summary>
        /// Gets or sets the simulated time.
        /// </summary>
        /// <value>The simulated time.</value>
        double SimulatedTime { get; set; }

        /// <summary>
        /// Gets or sets the simulated time factor.
        /// </summary>
        /// <value>The simulated time factor.</value>
        double SimulatedTimeFactor { get; set; }

        /// <summary>
        /// Gets or sets the minimum time scale.
        /// </summary>
        /// <value>The minimum time scale.</value>
        float MinTimeScale { get; set; }

        /// <summary>
        /// Gets or sets the maximum time scale.
        /// </summary>
        /// <value>The maximum time scale.</value>
        float MaxTimeScale { get; set; }

        /// <summary>
        /// Gets the current sampling time.
        /// </summary>
        /// <value>The current sampling time.</value>
        double ElapsedTime { get; }

        /// <summary>
        /// Gets the stop watch.
        /// </summary>
        /// <value>The stop watch.</value>
        Stopwatch StopWatch { get; }

        /// <summary>
        /// Gets the stop watch total.
        /// </summary>
        /// <value>The stop watch total.</value>
        Stopwatch StopWatchTotal { get; }
        #endregion

        #region Public methods
        /// <summary>
        /// Starts the simulation.
        /// </summary>
        void Start();

        /// <summary>
        /// Pauses the simulation.
        /// </summary>
        /// <param name="reset">if set to <c>true</c> [reset].</param>
        void Pause(bool reset = false);

        /// <summary>
        /// Resets this instance and stop the simulation.
        /// </summary>
        void Reset();

        /// <summary>
        /// Sets the time scale normal.
        /// </summary>
        void SetScaleNormal();

        /// <summary>
        /// Increases the time scale.
        /// </summary>
        void IncreaseScale();

        /// <summary>
        /// Increases the scale.
        /// </summary>
        /// <param name="delta">The delta.</param>
        void IncreaseScale(float delta);

        /// <summary>
        /// Decreases the time scale.
        /// </summary>
        void DecreaseScale();

        /// <summary>
        /// Sets the time scale.
        /// </summary>
        /// <param name="scale">The new scale</param>
        /// <returns><c>true</c> when the scale change was applied, else <c>false</c>.</returns>
        bool SetScale(float scale);

        /// <summary>
        /// Sets the maximum time scale.
        /// </summary>
        void SetMaxScale();
        #endregion
    }
}
